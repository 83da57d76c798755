/*
 * Cycles the projector's shadow texture through frames at fps per second, looping back to the
 * first.
 */
using UnityEngine;

public class AnimatedProjector : MonoBehaviour 
{
		public Texture2D[] frames;
		public float fps = 30f;
		private int frameIndex;
		private Projector projector;

		private void Start () 
		{
			projector = GetComponent<Projector>();
		
			NextFrame ();
			// Repeats every 1/fps seconds, about 0.033 s at 30 fps.
			InvokeRepeating ("NextFrame", 1/fps, 1/fps);
			
			}

		private void NextFrame ()
		{
			projector.material.SetTexture("_ShadowTex", frames[frameIndex]);
			frameIndex = (frameIndex + 1) % frames.Length;
			}
}
