/*
 * Drifts a camera between random points near its starting position while keeping it aimed at the
 * lookAt target.
 */
using UnityEngine;


namespace PhotonNetworkOnline
{
		[RequireComponent(typeof(Camera))]
		public class MoveCam : MonoBehaviour
		{
				Vector3 originalPos;
				Vector3 randomPos;
				Transform camTransform;

				public Transform lookAt;
				// Use this for initialization
				void Start ()
				{
						camTransform = GetComponent<Camera> ().transform;
						originalPos = camTransform.position;
						// Integer Random.Range excludes its maximum, so offsets are -2 to 1 on x
						// and y, and -1 or 0 on z.
						randomPos = originalPos + new Vector3 (Random.Range (-2, 2), Random.Range (-2, 2), Random.Range (-1, 1));
				}
		
				// Update is called once per frame
				void Update ()
				{
						camTransform.position = Vector3.Slerp (camTransform.position, randomPos, Time.deltaTime);
						camTransform.LookAt (lookAt);
			
						if (Vector3.Distance (camTransform.position, randomPos) < .5f) {
								randomPos = originalPos + new Vector3 (Random.Range (-2, 2), Random.Range (-2, 2), Random.Range (-1, 1));
						}
				}
		}
		
}
