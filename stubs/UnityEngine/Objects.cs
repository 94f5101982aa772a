// Stand-in for the Unity engine's objects: Object, Component, Behaviour, MonoBehaviour, GameObject and
// Transform, with only the members the game calls. Nothing is drawn; Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Copies a placeholder object (name, tag, position) into the scene; components are not copied,
		/// as the game instantiates only the blank placeholders that Resources.Load gives.
		/// </summary>
		public static Object Instantiate( Object original ){
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject( source.name + "(Clone)" );
			copy.tag = source.tag;
			copy.transform.position = source.transform.position;
			return copy;
		}

		/// <summary>
		/// Destroys obj t seconds from now, at the end of that frame.
		/// </summary>
		public static void Destroy( Object obj, float t = 0 ){
			Engine.destroys.Add( ( obj, Time.time + t ) );
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Collider collider { get { return gameObject.collider; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		bool isActive = true;

		/// <summary>
		/// Every object the host creates joins the scene.
		/// </summary>
		public GameObject( string name ){
			this.name = name;
			transform.gameObject = this;
			Engine.scene.Add( this );
		}

		public bool activeSelf { get { return isActive; } }
		public bool active { get { return isActive; } }
		public bool activeInHierarchy {
			get { return isActive && !destroyed && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); }
		}
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive( bool value ){
			isActive = value;
		}

		/// <summary>
		/// Does not call Awake; the frame loop does, once the object is active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add( component );
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
	}

	/// <summary>
	/// Children follow their parent's position and rotation (not its scale). Rotations are 3x3
	/// matrices; euler angles apply z, then x, then y, as the engine's do, and read back in [0,360).
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3( 1, 1, 1 );
		double[] localRotation = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				double[] worldRotation = rotation;
				if( parentTransform != null ) parentTransform.children.Remove( this );
				parentTransform = value;
				if( value != null ) value.children.Add( this );
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Transform GetChild( int index ){
			return children[index];
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Apply( parent.rotation, localPosition ); }
			set { localPosition = parent == null ? value : Apply( Transpose( parent.rotation ), value - parent.position ); }
		}

		double[] rotation {
			get { return parent == null ? localRotation : Multiply( parent.rotation, localRotation ); }
			set { localRotation = parent == null ? value : Multiply( Transpose( parent.rotation ), value ); }
		}

		public Vector3 eulerAngles {
			get {
				double[] m = rotation;
				return new Vector3( Degrees( Math.Asin( Math.Clamp( -m[5], -1, 1 ) ) ), Degrees( Math.Atan2( m[2], m[8] ) ), Degrees( Math.Atan2( m[3], m[4] ) ) );
			}
			set {
				const double toRadians = Math.PI / 180;
				rotation = Multiply( AxisAngle( Vector3.up, value.y * toRadians ), Multiply( AxisAngle( Vector3.right, value.x * toRadians ), AxisAngle( Vector3.forward, value.z * toRadians ) ) );
			}
		}

		public Vector3 forward { get { return Apply( rotation, Vector3.forward ); } }

		/// <summary>
		/// The engine's old overload: turns in place about a world axis through this position, by angle
		/// in radians.
		/// </summary>
		public void RotateAround( Vector3 axis, float angle ){
			rotation = Multiply( AxisAngle( axis, angle ), rotation );
		}

		static float Degrees( double radians ){
			return (float)( radians * 180 / Math.PI + 360 ) % 360;
		}

		static double[] Multiply( double[] a, double[] b ){
			double[] m = new double[9];
			for( int i = 0; i < 9; i++ )
				for( int k = 0; k < 3; k++ )
					m[i] += a[i / 3 * 3 + k] * b[k * 3 + i % 3];
			return m;
		}

		static double[] Transpose( double[] a ){
			double[] m = new double[9];
			for( int i = 0; i < 9; i++ ) m[i] = a[i % 3 * 3 + i / 3];
			return m;
		}

		static Vector3 Apply( double[] m, Vector3 v ){
			return new Vector3( (float)( m[0] * v.x + m[1] * v.y + m[2] * v.z ), (float)( m[3] * v.x + m[4] * v.y + m[5] * v.z ), (float)( m[6] * v.x + m[7] * v.y + m[8] * v.z ) );
		}

		static double[] AxisAngle( Vector3 axis, double angle ){
			double length = axis.magnitude, x = axis.x / length, y = axis.y / length, z = axis.z / length;
			double c = Math.Cos( angle ), s = Math.Sin( angle ), t = 1 - c;
			return new[] { t * x * x + c, t * x * y - s * z, t * x * z + s * y, t * x * y + s * z, t * y * y + c, t * y * z - s * x, t * x * z - s * y, t * y * z + s * x, t * z * z + c };
		}
	}
}
