/*
 * Plays a scene-entry transition. ChangeLevel saves a screenshot of the current frame to
 * ./snap.png and loads another scene. Start in that scene reads the file back and picks one
 * drawing routine for it. Update advances in_timer while no level is loading, and OnGUI passes
 * that routine a rate falling from 1 to 0, so the old frame fades, splits into shrinking cells,
 * slides off screen or shrinks to the centre. Once in_timer reaches in_time, OnGUI shows a button
 * that switches between scenes 0 and 1, and the cycle starts again.
 */
using UnityEngine;
using System.IO;

public class ChangeLevelEffect : MonoBehaviour {

	public enum EffectType
	{
		alpha = 0,
		grid,
		move_up,
		move_down,
		move_left,
		move_right,
		zoom_in,
		random
	};
	public EffectType SceneInEffect = EffectType.random;
	public float in_time = 3.0f;
	
	private float in_timer;
	
	private delegate void DoEffectFunction(float rate);
	
	private Texture snap_shot;
	private int GridNoX = 8;
	private int GridNoY = 6;
	private float GridSizeX;
	private float GridSizeY;
	
	private Rect rect;
	private Rect cord;
	
	private DoEffectFunction DoEffect;
	
	/// <summary>
	/// Returns null when the file is absent, which Start treats as no transition to play. The 4x4
	/// size is replaced by the image's own size when LoadImage succeeds.
	/// </summary>
	static public Texture LoadTextureFromFile(string filename)
	{
		if(File.Exists(filename)){
			byte[] texBytes = File.ReadAllBytes(filename);
			if(texBytes != null){
				Texture2D tex = new Texture2D(4, 4);
				tex.LoadImage(texBytes);
				return tex;
			}
		}
		
		return null;
	}
	/// <summary>
	/// The path must match the one Start reads and OnApplicationQuit deletes.
	/// </summary>
	static public void ChangeLevel(int level)
	{
		Application.CaptureScreenshot("./snap.png");
		Application.LoadLevel(level);
	}
	void OnApplicationQuit()
	{
		File.Delete("./snap.png");
	}
	// Use this for initialization
	void Start () {
		snap_shot = LoadTextureFromFile("./snap.png");
		if(snap_shot != null){
			// Cell size in pixels; for example an 800x600 screen with the 8x6 grid gives 100x100
			// cells.
			GridSizeX = Screen.width/(float)GridNoX;
			GridSizeY = Screen.height/(float)GridNoY;
			
			in_timer = 0.0f;
			
			EffectType type = SceneInEffect;
			// Random.Range with int arguments excludes the upper bound, so this draws 0 to 6 and
			// never yields random itself.
			if(type == EffectType.random){
				type = (EffectType)Random.Range(0, (int)EffectType.random);
			}
			switch(type){
			case EffectType.alpha:
				DoEffect = DoEffectAlpha;
				break;
			case EffectType.grid:
				DoEffect = DoEffectGrid;
				break;
			case EffectType.move_up:
				DoEffect = DoEffectMoveUp;
				break;
			case EffectType.move_down:
				DoEffect = DoEffectMoveDown;
				break;
			case EffectType.move_left:
				DoEffect = DoEffectMoveLeft;
				break;
			case EffectType.move_right:
				DoEffect = DoEffectMoveRight;
				break;
			case EffectType.zoom_in:
				DoEffect = DoEffectZoomIn;
				break;
			default:
				DoEffect = DoEffectAlpha;
				break;
			}
		}
		else{
			// Without a snapshot DoEffect stays unset, so the timer starts finished and OnGUI
			// never calls it.
			in_timer = in_time;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Held while a level is loading, so the transition time counts only frames of the loaded
		// scene.
		if(!Application.isLoadingLevel){
			in_timer += Time.deltaTime;
		}
	}
	
	// Effect
	void DoEffectGrid(float rate)
	{
		if(snap_shot == null){
			return;
		}
		float x = 0;
		float y = 0;
		float width = rate * GridSizeX;
		float height = rate * GridSizeY;
		for(int i=0; i<GridNoX; ++i){
			y = 0.0f;
			for(int j=0; j<GridNoY; ++j){
				// Each cell is centred in its slot and scaled by rate. GUI y grows downward while
				// texture coordinates grow upward, so the cell whose strip starts at texture y is
				// placed from the bottom. With 600 px height, 100 px cells, y 0 and rate 0.5,
				// rect.y = 600 - 0 - 75 = 525, a 50 px cell centred at 550.
				rect.x = x + (GridSizeX - width) * 0.5f;
				rect.y = Screen.height - y - (GridSizeY + height) * 0.5f;
				rect.width = width;
				rect.height = height;
				
				cord.width = GridSizeX/Screen.width;
				cord.height = GridSizeY/Screen.height;
				cord.x = x/Screen.width;
				cord.y = y/Screen.height;
				
				GUI.DrawTextureWithTexCoords(rect, snap_shot, cord);
				
				y += GridSizeY;
			}
			x += GridSizeX;
		}
	}
	void DoEffectMoveDown(float rate)
	{
		if(snap_shot == null){
			return;
		}
		rect.x = 0;
		// At rate 1 the image covers the screen; as rate drops it slides down until it lies a full
		// screen height below.
		rect.y = (1.0f - rate) * Screen.height;
		rect.width = Screen.width;
		rect.height = Screen.height;
		
		GUI.DrawTexture(rect, snap_shot);
	}
	void DoEffectMoveUp(float rate)
	{
		if(snap_shot == null){
			return;
		}
		rect.x = 0;
		rect.y = (rate - 1.0f) * Screen.height;
		rect.width = Screen.width;
		rect.height = Screen.height;
		
		GUI.DrawTexture(rect, snap_shot);
	}
	void DoEffectMoveRight(float rate)
	{
		if(snap_shot == null){
			return;
		}
		rect.x = (1.0f - rate) * Screen.width;
		rect.y = 0;
		rect.width = Screen.width;
		rect.height = Screen.height;
		
		GUI.DrawTexture(rect, snap_shot);
	}
	void DoEffectMoveLeft(float rate)
	{
		if(snap_shot == null){
			return;
		}
		rect.x = (rate - 1.0f) * Screen.width;
		rect.y = 0;
		rect.width = Screen.width;
		rect.height = Screen.height;
		
		GUI.DrawTexture(rect, snap_shot);
	}
	void DoEffectZoomIn(float rate)
	{
		if(snap_shot == null){
			return;
		}
		// Keeps the rectangle centred while it shrinks: at rate 0.5 it covers the middle half of
		// each dimension.
		rect.x = (1.0f-rate) * 0.5f * Screen.width; 
		rect.y = (1.0f-rate) * 0.5f * Screen.height; 
		rect.width = rate * Screen.width; 
		rect.height = rate * Screen.height;
		
		GUI.DrawTexture(rect, snap_shot);
	}
	void DoEffectAlpha(float rate){
		if(snap_shot == null){
			return;
		}
		// The previous GUI.color is restored after drawing so later GUI calls are not tinted.
		Color back = GUI.color;
		
		Color color = back;
		color.a = rate;
		GUI.color = color;
		
		rect.x = 0.0f; 
		rect.y = 0.0f; 
		rect.width = Screen.width; 
		rect.height = Screen.height;
		
		GUI.DrawTexture(rect, snap_shot);
		
		GUI.color = back;
	}
	
	void OnGUI()
	{
		if(in_timer < in_time){
			// t grows linearly from 0 to 1 and rate = 1 - t², so the effect changes slowly at
			// first and fast at the end; with in_time 3 and in_timer 1.5, rate is 0.75.
			float t = in_timer/in_time;
			DoEffect(1.0f - t*t);
		}
		else{
			if(GUI.Button(new Rect(8, 8, 128, 24), "change level")){
				if(Application.loadedLevel == 0){
					ChangeLevel(1);
				}
				else{
					ChangeLevel(0);
				}
			}
		}
	}
}
