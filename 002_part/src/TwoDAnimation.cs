/*
 * Plays flipbook animations by swapping a renderer's main texture through named frame lists at
 * each animation's frame rate. StartAnimation picks an animation by name, to play at once or
 * queued after the current one. Update advances frames, loops or ends, and then promotes any
 * queued animation, and SetFrame applies the current frame. An index of -1 means no animation.
 */
using UnityEngine;
using System;

[Serializable]
public class AnimationHolder{
	public string animationName=string.Empty;					// Animation name
	public Texture2D[] animationFrames = new Texture2D[0];		// Animation frams
	public float fps = 24;										// Fram rate (must be above 0)
	public bool loop;											// Loop when animation is finished
}

[Serializable]
public class TwoDAnimation : MonoBehaviour {
	
	/// <summary>
	/// Strock of 2D animations
	/// </summary>
	public AnimationHolder[] animations = new AnimationHolder[0];
	/// <summary>
	/// Taget renderer. This renderer should have attached a matrial with in texture.
	/// </summary>
	public Renderer targetRenderer;
	
	private int currAnimIndex=-1;
	private int nextAnimIndex=-1;
	private int currentFrame;
	private float currentFrameTime;
	private float frameTime;
	private bool newAnimPlaying = false; 
	
	/// <summary>
	/// An unknown name gives -1, so starting it at once stops the current animation, and queuing it
	/// clears the queue.
	/// </summary>
	public virtual void StartAnimation(string name,bool waitForCurrentToFinish){
		if(waitForCurrentToFinish){
			if(currAnimIndex == -1){
				newAnimPlaying = true;
				currAnimIndex = GetAnimIndex(name);
			}else{
				nextAnimIndex = GetAnimIndex(name);
			}
		}else{
			newAnimPlaying = true;
			currAnimIndex = GetAnimIndex(name);
		}
	}
	
	public virtual string GetAnimationPlaying(){
		if(currAnimIndex>-1 && currAnimIndex<animations.Length){
			return animations[currAnimIndex].animationName;	
		}else{
			return string.Empty;
		}
	}
	
	private int GetAnimIndex(string name){
		for(int i=0;i<animations.Length;i++){
			if(animations[i] != null)
			if(name == animations[i].animationName){
				return i;
			}
		}return -1;
	}
	
	public virtual void Update(){
		if(currAnimIndex==-1 && nextAnimIndex==-1) return;
		
		if(currAnimIndex==-1){
			currAnimIndex = nextAnimIndex;
			nextAnimIndex = -1;
			newAnimPlaying = true;
		}
		
		if(currAnimIndex>-1 && currAnimIndex<animations.Length ){
			if(newAnimPlaying==true){
				// A zero frame rate is replaced in the stored animation by 24, keeping frameTime
				// finite; 24 fps gives about 0.042 seconds per frame.
				if(animations[currAnimIndex].fps == 0) animations[currAnimIndex].fps = 24;
				frameTime=1f/animations[currAnimIndex].fps;
				currentFrame = 0;
				newAnimPlaying = false; 
			}
			
			if(animations[currAnimIndex].animationFrames.Length<=0 ){
				currAnimIndex=-1;
			}else{
				currentFrameTime+=Time.deltaTime;	
				if(frameTime<currentFrameTime){
					// currentFrame can reach the frame count, where SetFrame does nothing. The
					// next step then loops to frame 0, but only when looping with nothing queued.
					// Otherwise it clears the current index so the next Update starts the queued
					// animation.
					if(currentFrame>=animations[currAnimIndex].animationFrames.Length ){
						if(animations[currAnimIndex].loop == true && nextAnimIndex == -1 ){
							currentFrame = 0;
							currentFrameTime = 0;
							SetFrame();
						}else{
							currAnimIndex = -1;
						}
					}
					else{
						currentFrame++;
						currentFrameTime = 0;
						SetFrame();
					}
				}
			}
		}
	}
	
	private void SetFrame(){
		if(targetRenderer == null) return;
		if(targetRenderer.material == null) return;
		
		if(currAnimIndex>-1 && currAnimIndex<animations.Length && currentFrame>-1 && currentFrame < animations[currAnimIndex].animationFrames.Length && animations[currAnimIndex].animationFrames[currentFrame]!=null){
			targetRenderer.material.mainTexture = animations[currAnimIndex].animationFrames[currentFrame];
		} 
	}
}
