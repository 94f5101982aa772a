// Stand-in for the Unity engine's value types and static services (Vector3, Color, Mathf, Random,
// Time, Input, PlayerPrefs, Screen, Debug, Application, Resources), only what the game calls. The
// host sets the time, the input of a frame and the screen's size.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3( float x, float y, float z ){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3( 0, 0, 0 ); } }
		public static Vector3 up { get { return new Vector3( 0, 1, 0 ); } }
		public static Vector3 right { get { return new Vector3( 1, 0, 0 ); } }
		public static Vector3 forward { get { return new Vector3( 0, 0, 1 ); } }
		public float magnitude { get { return (float)Math.Sqrt( Dot( this, this ) ); } }

		public static float Dot( Vector3 a, Vector3 b ){
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Lerp( Vector3 a, Vector3 b, float t ){
			return a + ( b - a ) * Mathf.Clamp01( t );
		}

		public static Vector3 operator +( Vector3 a, Vector3 b ){ return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ){ return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator *( Vector3 a, float d ){ return new Vector3( a.x * d, a.y * d, a.z * d ); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color( float r, float g, float b, float a ){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString(){
			return FormattableString.Invariant( $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})" );
		}
	}

	public static class Mathf
	{
		public static float Clamp01( float value ){ return Math.Clamp( value, 0, 1 ); }
		public static float Lerp( float a, float b, float t ){ return a + ( b - a ) * Clamp01( t ); }
		public static float Sin( float f ){ return (float)Math.Sin( f ); }
		public static float Abs( float f ){ return Math.Abs( f ); }

		/// <summary>
		/// The shortest turn from current to target, in degrees from -180 to 180.
		/// </summary>
		public static float DeltaAngle( float current, float target ){
			float delta = ( ( target - current ) % 360 + 360 ) % 360;
			return delta > 180 ? delta - 360 : delta;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState( int seed ){ generator = new System.Random( seed ); }

		/// <summary>
		/// max is excluded.
		/// </summary>
		public static int Range( int min, int max ){ return max <= min ? min : generator.Next( min, max ); }
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// The host sets what happens in the next frame; the frame loop clears it afterwards.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp, escapeDown;

		public static bool GetMouseButtonDown( int button ){ return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp( int button ){ return button == 0 && mouseUp; }
		public static bool GetKeyDown( KeyCode key ){ return key == KeyCode.Escape && escapeDown; }
	}

	/// <summary>
	/// Ints kept in a text file at path, one "key=value" a line; Save writes it and Load, at each
	/// start, reads it back.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values = new Dictionary<string, int>();

		internal static void Load(){
			values = File.Exists( path ) ? File.ReadAllLines( path ).Select( line => line.Split( '=' ) ).ToDictionary( kv => kv[0], kv => int.Parse( kv[1] ) ) : new Dictionary<string, int>();
		}

		public static int GetInt( string key, int defaultValue = 0 ){
			return values.TryGetValue( key, out int value ) ? value : defaultValue;
		}

		public static void SetInt( string key, int value ){ values[key] = value; }

		public static void Save(){
			File.WriteAllLines( path, values.Select( kv => kv.Key + "=" + kv.Value ) );
		}
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>
	/// Each message is one line on standard output.
	/// </summary>
	public static class Debug
	{
		public static void Log( object message ){ Console.WriteLine( message ); }
		public static void LogError( object message ){ Console.WriteLine( "Error: " + message ); }
	}

	public static class Application
	{
		/// <summary>
		/// Raised by Quit; the host ends there.
		/// </summary>
		public static event Action quitting;

		public static void OpenURL( string url ){ Debug.Log( "Open URL: " + url ); }

		public static void Quit(){
			Debug.Log( "Quit" );
			if( quitting != null ) quitting();
		}
	}

	public static class Resources
	{
		/// <summary>
		/// No art ships: gives a blank placeholder object of that name, outside the scene.
		/// </summary>
		public static Object Load( string path ){
			GameObject placeholder = new GameObject( path );
			Engine.scene.Remove( placeholder );
			return placeholder;
		}
	}
}
