// Stand-in for the Unity engine's audio: clips are made from samples, a source plays its clip for the
// clip's length, and the listener mixes what the playing sources give at this moment. Nothing is
// sent to a device.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float[] samples;
		internal int frequency;

		public float length { get { return samples.Length / (float)frequency; } }

		public static AudioClip Create( string name, float[] samples, int frequency ){
			return new AudioClip { name = name, samples = samples, frequency = frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		internal float startTime = float.NegativeInfinity;

		public bool isPlaying { get { return clip != null && Time.time - startTime < clip.length; } }

		public void Play(){
			startTime = Time.time;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;

		/// <summary>
		/// Fills samples with the mix, from this moment on, of the sources playing on active objects.
		/// </summary>
		public static void GetOutputData( float[] samples, int channel ){
			Array.Clear( samples, 0, samples.Length );
			foreach( AudioSource source in Engine.scene.Where( go => go.activeInHierarchy ).SelectMany( go => go.components.OfType<AudioSource>() ) ){
				if( !source.isPlaying ) continue;
				float[] clipSamples = source.clip.samples;
				int start = (int)( ( Time.time - source.startTime ) * source.clip.frequency );
				for( int i = 0; i < samples.Length && start + i < clipSamples.Length; i++ )
					samples[i] += clipSamples[start + i] * volume;
			}
		}
	}
}
