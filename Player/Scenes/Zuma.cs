// Zuma's scene: ZumaMainGame (the game starts here; ZumaMenuStart has no code). Units are the scene's pixels, 600 by 450.
using UnityEngine;
using UnityEngine.Host;
using Zuma;

namespace Player.Scenes
{
	/// <summary>
	/// Builds the Zuma scene in code: the camera, the gameplay component with its data prefabs, and
	/// the GUI, all wired to each other.
	/// </summary>
	public static class ZumaScenes
	{
		public static void ZumaMainGame()
		{
			Framework.Camera();
			Camera c = Camera.main;
			// Orthographic size is half the view's height. A size of 225 centred on y 225
			// therefore shows y from 0 to 450. At a 4:3 aspect, x also spans 0 to 600 around the
			// centre at 300.
			c.transform.position = new Vector3(300, 225, -10);
			c.orthographicSize = 225;
			GameObject go = new GameObject("ZumaZumaGamePlay");
			ZumaZumaGamePlay g = go.AddComponent<ZumaZumaGamePlay>();
			g.gameObjectBaseData = BaseData.Prefab();
			g.objData = ObjData();
			GameObject tmpGui = new GameObject("ZumaGamePlayGui");
			g.gui = tmpGui.AddComponent<ZumaGamePlayGui>();
			// The link runs both ways: the gameplay holds its GUI, and the GUI points back to the
			// gameplay.
			g.gui.gamePlay = g;
			// This is the same camera whose view the ZumaBg collider covers.
			g.gui.raycastCam = c;
		}

		static GameObject ObjData()
		{
			GameObject go = new GameObject("ZumaObjData");
			ZumaObjData d = go.AddComponent<ZumaObjData>();
			// The background holds the aiming plane: a collider on 2DGUI over the whole scene.
			GameObject tmpBg = new GameObject("ZumaBg");
			ZumaGameObject tmpBgObject = tmpBg.AddComponent<ZumaGameObject>();
			tmpBgObject.thisTransform = tmpBg.transform;
			tmpBg.layer = LayerMask.NameToLayer("2DGUI");
			BoxCollider tmpPlane = tmpBg.AddComponent<BoxCollider>();
			// The box is centred on the scene's middle and is 600 by 450, so it spans from (0,0)
			// to (600,450). That is exactly the camera's view.
			tmpPlane.center = new Vector3(300, 225, 0);
			tmpPlane.size = new Vector3(600, 450, 1);
			d.objBg = Engine.Prefab(tmpBg);
			GameObject tmpFrog = new GameObject("ZumaFrog");
			ZumaFrog tmpFrogObject = tmpFrog.AddComponent<ZumaFrog>();
			tmpFrogObject.thisTransform = tmpFrog.transform;
			// The frog carries its own child ball as nextBall, separate from the loose objBall
			// prefab built below.
			tmpFrogObject.nextBall = Ball(tmpFrog.transform);
			d.objFrog = Engine.Prefab(tmpFrog);
			d.objBall = Engine.Prefab(Ball(null).gameObject);
			return Engine.Prefab(go);
		}

		// A ball: materials 1..5 are the colours, tag materials 1..3 the specials.
		static ZumaBall Ball(Transform parent)
		{
			GameObject go = new GameObject("ZumaBall");
			// With worldPositionStays false, the ball keeps a zero local position, so it sits on
			// its parent.
			if (parent != null) go.transform.SetParent(parent, false);
			ZumaBall b = go.AddComponent<ZumaBall>();
			b.thisTransform = go.transform;
			b.thisGameObject = go;
			b.render = go.AddComponent<MeshRenderer>();
			GameObject tmpTag = new GameObject("Tag");
			tmpTag.transform.SetParent(go.transform, false);
			b.tagRender = tmpTag.AddComponent<MeshRenderer>();
			// Six ball materials make indices 0 to 5, so colours 1 to 5 can be indexed directly.
			// Four tag materials cover 0 to 3 in the same way.
			b.mats = Materials("Ball", 6);
			b.tagMats = Materials("Tag", 4);
			return b;
		}

		static Material[] Materials(string name, int count)
		{
			Material[] tmpMaterials = new Material[count];
			// Each material is named with its index, for example "Ball3" or "Tag0".
			for (int i = 0; i < count; i++) tmpMaterials[i] = new Material { name = name + i };
			return tmpMaterials;
		}
	}
}
