// Stand-in for the Unity engine's player loop, which the host (example/) drives: each frame,
// behaviours on active objects get Awake once, then Start once if enabled, then Update if enabled
// (an object activated during a frame gets Awake and Start in the next);
// then colliders that begin to overlap call OnTriggerEnter on both objects, and due Destroys happen.
// Methods are found by name, public or not, as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static double clock;

		/// <summary>
		/// A new start of the app: an empty scene, the clock at zero and PlayerPrefs read back from
		/// their file.
		/// </summary>
		public static void Restart(){
			scene.Clear();
			destroys.Clear();
			touching.Clear();
			clock = Time.time = 0;
			PlayerPrefs.Load();
		}

		public static void Frame( float deltaTime ){
			clock += deltaTime;
			Time.time = (float)clock;
			Time.deltaTime = deltaTime;
			Send( "Awake", b => !b.awoken && ( b.awoken = true ) );
			Send( "Start", b => b.awoken && b.enabled && !b.started && ( b.started = true ) );
			Send( "Update", b => b.started && b.enabled );
			Triggers();
			foreach( var due in destroys.Where( d => d.time <= Time.time ).ToList() ){
				destroys.Remove( due );
				Remove( due.obj );
			}
			Input.mouseDown = Input.mouseUp = Input.escapeDown = false;
		}

		/// <summary>
		/// The host sends the app to the background (true) or brings it back (false).
		/// </summary>
		public static void Pause( bool paused ){
			Send( "OnApplicationPause", b => true, paused );
		}

		static void Send( string method, Func<MonoBehaviour, bool> due, params object[] args ){
			foreach( GameObject go in scene.ToArray() )
				foreach( MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray() )
					if( go.activeInHierarchy && due( behaviour ) )
						Call( behaviour, method, args );
		}

		static void Call( MonoBehaviour behaviour, string method, object[] args ){
			MethodInfo info = behaviour.GetType().GetMethod( method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
			if( info != null ) info.Invoke( behaviour, BindingFlags.DoNotWrapExceptions, null, args, null );
		}

		static void Triggers(){
			Collider[] live = Collider.Live().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for( int i = 0; i < live.Length; i++ )
				for( int j = i + 1; j < live.Length; j++ )
					if( ( live[i].transform.position - live[j].transform.position ).magnitude < live[i].radius + live[j].radius )
						now.Add( ( live[i], live[j] ) );
			foreach( var (a, b) in now.Where( pair => !touching.Contains( pair ) ).ToList() ){
				Enter( a, b );
				Enter( b, a );
			}
			touching = now;
		}

		static void Enter( Collider self, Collider other ){
			// A trigger before this one may have hidden either object.
			if( !self.isLive || !other.isLive ) return;
			foreach( MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToArray() )
				Call( behaviour, "OnTriggerEnter", new object[] { other } );
		}

		static void Remove( Object obj ){
			obj.destroyed = true;
			scene.Remove( obj as GameObject );
		}
	}
}
