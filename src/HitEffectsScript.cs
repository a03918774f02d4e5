/*
 * Plays a sprite-sheet animation on a billboard. Update turns the sprite toward the main camera
 * and maps elapsed time to a frame. SetFrame points every material's texture offset and scale at
 * that cell, wrapping when looping and otherwise stopping.
 */
using UnityEngine;

public class HitEffectsScript : MonoBehaviour
{
	public GameObject sprite;
	Renderer spriteRenderer;
	
	public int currFrame = -1;
	public int maxFrames = 10;
	
	public float currTime = 0.0f;
	public float maxTime = 1.0f;
	
	public Vector2 frameSize = new Vector2(250, 210);
	Vector2 frameScale;
	public float frameOffset = 0.01f;
	public int spritesPerRow = 4;
	
	public float offset = 0.001f;
	
	public bool playing;
	public bool loop;
	
	void Start () 
	{
		spriteRenderer = sprite.GetComponent<Renderer>();
		// Cell size is a fraction of the texture: a 250 px cell on a 1000 px wide sheet gives
		// 0.25.
		frameScale = new Vector2(frameSize.x / spriteRenderer.materials[0].mainTexture.width, frameSize.y / spriteRenderer.materials[0].mainTexture.height);

		SetFrame(0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(playing)
		{
			sprite.transform.LookAt(Camera.main.transform);
			currTime += Time.deltaTime;
			
			// With maxTime 1 and 10 frames, 0.35 s gives frame 3.
			int tempFrame = (int) (currTime/maxTime * maxFrames);
			
			SetFrame(tempFrame);
		}
	}
	
	public void Play()
	{
		currTime = 0.0f;
		SetFrame(0);
		playing = true;
		sprite.SetActive(true);
	}
	
	public void Stop()
	{
		playing = false;
		sprite.SetActive(false);
		SetFrame(0);
	}
	
	public void Loop(bool p_bLoop)
	{
		loop = p_bLoop;
	}

	void SetFrame(int frame)
	{
		if(currFrame != frame)
		{
			if(frame < 0)
			{
				if(loop)
				{
					currTime += maxTime;
					frame += maxFrames;
				}
				else
				{
					Stop();
					return;
				}
			}
			else if(frame >= maxFrames)
			{
				if(loop)
				{
					// Subtracting one full period from currTime keeps time and frame in step
					// across the wrap.
					currTime -= maxTime;
					frame -= maxFrames;
				}
				else
				{
					Stop();
					return;
				}
			}
			
			currFrame = frame;
			
			// Here row is the horizontal cell and col the row counted from the top. The +1 puts
			// the V offset at the cell's bottom edge, because V runs upward.
			int row = currFrame % spritesPerRow;
			int col = (currFrame / spritesPerRow) + 1;
			
			if(spriteRenderer != null && spriteRenderer.materials != null)
			{
				for(int i = 0; i < spriteRenderer.materials.Length; i++)
				{
					spriteRenderer.materials[i].mainTextureOffset = new Vector2((row * frameScale.x) - offset, 1.0f - (col * frameScale.y) - offset);
					spriteRenderer.materials[i].mainTextureScale = new Vector2(frameScale.x + offset * 2.0f, frameScale.y + offset * 2.0f);
				}
			}
		}
	}
}
