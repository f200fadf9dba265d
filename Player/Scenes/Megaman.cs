// Megaman's one scene, MegamanMainGame: the camera, a long ground, MegamanGamePlay with its level generator (a background
// and a pool of four obstacles), and MegamanCharacter with its controller and three sprite-sheet planes.
using System.Collections.Generic;
using UnityEngine;
using Megaman;

namespace Player.Scenes
{
	public static class MegamanScenes
	{
		public static void MainGame()
		{
			Framework.Camera();
			GameObject tmpGround = new GameObject("Ground");
			tmpGround.transform.position = new Vector3(0, -1.5f, 0);
			// The ground's centre is at y = -1.5 and it is 1 unit tall, so its top is at y = -1.
			// It is 100000 wide and 10 deep.
			tmpGround.AddComponent<BoxCollider>().size = new Vector3(100000, 1, 10);

			GameObject go = new GameObject("MegamanCharacter");
			MegamanCharacter c = go.AddComponent<MegamanCharacter>();
			c.thisTransform = go.transform;
			c.characterMovement.characterManager = c;
			// Movement uses a CharacterController on the character's own object.
			c.characterMovement.character = go.AddComponent<CharacterController>();
			c.characterControl.characterManager = c;
			c.characterAttack.characterManager = c;
			MegamanCharacterAnimation a = c.characterAnimation;
			a.characterManager = c;
			// Makes nineteen materials named State0 to State18.
			a.materials = new Material[19];
			for (int i = 0; i < a.materials.Length; i++) a.materials[i] = new Material { name = "State" + i };
			a.renderStates = new Renderer[3];
			a.objStates = new GameObject[3];
			a.uvStates = new UVAnimationAction[3];
			// Makes three child planes. Each has a MeshRenderer, and each UVAnimationAction
			// animates the renderer of its own plane.
			for (int i = 0; i < 3; i++)
			{
				a.objStates[i] = new GameObject("Plane" + i);
				a.objStates[i].transform.SetParent(go.transform, false);
				a.renderStates[i] = a.objStates[i].AddComponent<MeshRenderer>();
				a.uvStates[i] = new UVAnimationAction { thisRenderer = a.renderStates[i] };
			}
			// Plane 2 starts hidden.
			a.objStates[2].SetActive(false);
			// Plane 2 holds the actions that play once (state 10 then returns to state 1).
			a.uvStates[2].isClamp = true;

			GameObject tmpPlay = new GameObject("MegamanGamePlay");
			MegamanGamePlay p = tmpPlay.AddComponent<MegamanGamePlay>();
			p.mainCharacter = c;
			p.cameraManager = new MegamanCameraManager { gamePlay = p, varCamera = Camera.main.transform };
			p.gui = new MegamanGamePlayGui { gamePlay = p };
			GameObject tmpBackground = new GameObject("Background");
			tmpBackground.transform.SetParent(tmpPlay.transform, false);
			// The four obstacles below share one pool and its trigger and start values.
			MegamanScrollObject tmpPool = new MegamanScrollObject { resetTrigger = -10, distanceTrigger = 10, startPosition = 10 };
			for (int i = 0; i < 4; i++)
			{
				GameObject tmpObstacle = new GameObject("Obstacle" + i);
				tmpObstacle.transform.SetParent(tmpPlay.transform, false);
				GameObject tmpBlock = new GameObject("Block");
				tmpBlock.transform.SetParent(tmpObstacle.transform, false);
				tmpBlock.AddComponent<MeshRenderer>();
				// The block's collider is a trigger, so it reports overlaps instead of stopping
				// the character.
				tmpBlock.AddComponent<BoxCollider>().isTrigger = true;
				// Each obstacle also gets an empty ResetTriggerer child next to its Block.
				new GameObject("ResetTriggerer").transform.SetParent(tmpObstacle.transform, false);
				tmpPool.transforms.Add(new MegamanObstacles { thisTransform = tmpObstacle.transform });
			}
			// Wires the level generator with one scrolling background renderer, no background
			// transforms, and the single obstacle pool.
			p.levelGenerator = new MegamanLevelGenerator { gamePlay = p, scrollBackGrounds = new Renderer[] { tmpBackground.AddComponent<MeshRenderer>() }, objScrollBackgrounds = new Transform[0], scrollObstacle = new[] { tmpPool } };
		}
	}
}
