// Stand-in for the Unity engine's physics and camera: every collider is a sphere with a radius; the
// camera is orthographic and looks along +z.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;

		internal bool isLive { get { return enabled && gameObject.activeInHierarchy; } }

		internal static IEnumerable<Collider> Live(){
			return Engine.scene.SelectMany( go => go.components.OfType<Collider>() ).Where( c => c.isLive );
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray( Vector3 origin, Vector3 direction ){
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the nearest live collider within maxDistance; a ray that starts inside one hits it at 0.
		/// </summary>
		public static bool Raycast( Ray ray, out RaycastHit hitInfo, float maxDistance ){
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach( Collider collider in Collider.Live() ){
				Vector3 toCentre = collider.transform.position - ray.origin;
				float along = Vector3.Dot( toCentre, ray.direction );
				float across = Vector3.Dot( toCentre, toCentre ) - along * along;
				if( across > collider.radius * collider.radius ) continue;
				float half = (float)Math.Sqrt( collider.radius * collider.radius - across );
				float distance = Math.Max( 0, along - half );
				if( along + half >= 0 && distance <= nearest ){
					nearest = distance;
					hitInfo.transform = collider.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Half the screen's height in world units.
		/// </summary>
		public float orthographicSize = 5;

		/// <summary>
		/// The active camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return Engine.scene.Where( go => go.tag == "MainCamera" && go.activeInHierarchy ).Select( go => go.GetComponent<Camera>() ).FirstOrDefault(); }
		}

		float unitsPerPixel { get { return orthographicSize * 2 / Screen.height; } }

		public Ray ScreenPointToRay( Vector3 position ){
			Vector3 offset = new Vector3( position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0 ) * unitsPerPixel;
			return new Ray( transform.position + offset, Vector3.forward );
		}

		public Vector3 WorldToScreenPoint( Vector3 position ){
			Vector3 offset = position - transform.position;
			return new Vector3( offset.x / unitsPerPixel + Screen.width / 2f, offset.y / unitsPerPixel + Screen.height / 2f, offset.z );
		}
	}
}
