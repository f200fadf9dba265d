/*
 * Teleport pad linked to a partner pad: an AndroidRobot touching it is moved to the partner's
 * position once more than intervalTimeTeleport seconds have passed. setConnectedTeleport must be
 * called before any touch, since runEngine dereferences the partner.
 */
using UnityEngine;

namespace BoomOnline {

	public class TeleportPlatform : AbstractPlatform {

		private TeleportPlatform connectedTeleport;
		private float intervalTimeTeleport = 1;
		public float lastTimeTeleport;
		
		public TeleportPlatform(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getUnityEntity, getGamePlay, getX, getY) {
			lastTimeTeleport = Time.time;
		}
		
		public override void Interation(Collider2D getCollider){
			UnityEntity unityEntity = getCollider.GetComponent<UnityEntity>();
			if( unityEntity != null && unityEntity.entity is AndroidRobot){
				runEngine(unityEntity.entity as AbstractRobot);
			}
		}
		
		private void runEngine(AbstractRobot getRobot ){
			// Both pads are stamped, so a robot arriving at t = 5 cannot be sent back before t >
			// 6. Construction also stamps the time, delaying first use by a second.
			if (Time.time - lastTimeTeleport > intervalTimeTeleport) {
				lastTimeTeleport = Time.time;
				connectedTeleport.lastTimeTeleport = Time.time;
				getRobot.thisTransform.position = connectedTeleport.unityEntity.thisTransform.position;
			}
		}
		
		public void setConnectedTeleport(TeleportPlatform getTeleport) {
			connectedTeleport = getTeleport;
		}
	}
}
