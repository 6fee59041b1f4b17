/*
 * Plays a transition when a scene opens. ChangeLevel captures the current screen to a file and
 * loads another level. In the new scene, Start reads that file back as a texture and chooses one
 * draw routine for DoEffect. Update advances in_timer, and OnGUI draws the old frame with
 * DoEffect, going from fully visible to gone. Once the timer reaches in_time, OnGUI shows a button
 * that calls ChangeLevel again.
 */
using UnityEngine;
using System.IO;

public class TwoChange : MonoBehaviour {

		//切换场景时的转场特效;
	public enum EffectType{
		alpha,
		grid,
		move_up,
		move_down,
		move_left,
		move_right,
		zoom_in,
		random,
	}
	private delegate void DoEffectFunction(float rate);
	
	
	private float in_timer;					// 场景淡入计时器;
	private Texture snap_shot = null;		// 屏幕截图;
	public EffectType SceneInEffect = EffectType.random;			//场景淡入特效， 默认为随机;
	public float in_time = 3f;				//特效淡入时间;
	private float GridSizeX;				// 特效网格为每格宽度;
	private float GridSizeY;				// 特效网格为每格高度;
	int GridNoX = 8;						// 特效网格为X轴网格数量;
	int GridNoY = 6;						// 特效网格为Y轴网格数量;
	private Rect rect;						// 场景网格位置
	private Rect cord;						// 转场特效坐标区域;
	
	private DoEffectFunction DoEffect;

	/// <summary>静态方法</summary>
	/// <param name="filename">The full path to the file</param>
	/// <returns>returns A texture where the texture file was the source</returns>
	public static Texture LoadTextureFromFile(string filename){
		// Returns null when the file is missing. LoadImage resizes the 4x4 placeholder texture to
		// the image's real size.
		if (File.Exists(filename)){
			byte[] texBytes = File.ReadAllBytes(filename);
			if (texBytes != null){
				Texture2D tex = new Texture2D(4, 4);
				tex.LoadImage(texBytes);
				return tex;
			}
		}	
		return null;
	}

	// 场景切换方法;
	public static void ChangeLevel(int level){
		// The capture is requested before the level loads, so the next scene's Start can pick up
		// the file.
		Application.CaptureScreenshot ("./snap.png");
		Application.LoadLevel(level);
	}

	/// <summary>
	/// Removing the file on quit stops a later launch from playing a transition over an old frame.
	/// </summary>
	void OnApplicationQuit(){
		// 删除文件;
		File.Delete ("./snap.png");
	}


	void Start(){
		// 读取屏幕截图文件;
		snap_shot = LoadTextureFromFile ("./snap.png");

		if (snap_shot != null) {
			GridSizeX = Screen.width / (float)GridNoX;
			GridSizeY = Screen.height / (float)GridNoY;
			in_timer = 0f;
			// Random.Range with int arguments excludes its upper bound, so random itself is never
			// picked.
			EffectType type = SceneInEffect == EffectType.random ? (EffectType)Random.Range (0, (int)EffectType.random) : SceneInEffect;
			// The array order must match the enum order, from alpha to zoom_in, because the enum
			// value is used as the index.
			DoEffect = new DoEffectFunction[] { DoEffectAlpha, DoEffectGrid, DoEffectMoveUp, DoEffectMoveDown, DoEffectMoveLeft, DoEffectMoveRight, DoEffectZoomIn } [(int)type];
		} else {
			// 跳过淡入效果;
			in_timer = in_time;		
		}
	}

	void Update(){
		// The timer pauses while a level is loading.
		if (!Application.isLoadingLevel) {
			in_timer += Time.deltaTime;		// 计时器;
		}
	}

	void DoEffectGrid(float rate){
		if (snap_shot == null) {
			return ;		// 没有纹理，退出;
		}
		float GridPosX = 0;
		float GridPosY;
		float GridScaleX = rate * GridSizeX;
		float GridScaleY = rate * GridSizeY;
		
		for (int i = 0; i < GridNoX; i++) {
			GridPosY = 0;
			for (int j = 0; j < GridNoY; j++) {
				// rate shrinks each cell about its centre. With a GridSizeX of 100 and a rate of
				// 0.5, the cell is 50 wide and offset by 25.
				rect.x = GridPosX + (GridSizeX - GridScaleX) * 0.5f;
				// GUI y grows downward while texture coordinates start at the bottom, so y is
				// flipped from Screen.height.
				rect.y = Screen.height - GridPosY - (GridSizeY + GridScaleY) * 0.5f;
				rect.width = GridScaleX;
				rect.height = GridScaleY;
				cord.width = GridSizeX / Screen.width;
				cord.height = GridSizeY / Screen.height;
				cord.x = GridPosX / Screen.width;
				cord.y = GridPosY / Screen.height;
				GUI.DrawTextureWithTexCoords(rect, snap_shot, cord);
				GridPosY += GridSizeY;
			}
			GridPosX += GridSizeX;
		}	
	}

	void DoEffectMoveDown(float rate){
		if (snap_shot == null) {
			return;		// 没有纹理，退出;
		}
		rect.x = 0f;
		// At rate 1 the image covers the screen; at rate 0 it sits just below the bottom edge.
		rect.y = (1f - rate) * Screen.height;
		rect.width = Screen.width;
		rect.height = Screen.height;
		GUI.DrawTexture(rect, snap_shot);
	}

	void DoEffectMoveUp(float rate){
		if (snap_shot == null) {
			return;		// 没有纹理，退出;
		}
		rect.x = 0f;
		rect.y = (rate - 1f) * Screen.height;
		rect.width = Screen.width;
		rect.height = Screen.height;
		GUI.DrawTexture(rect, snap_shot);
	}

	void DoEffectMoveRight(float rate){
		if (snap_shot == null) {
			return;		// 没有纹理，退出;
		}
		rect.x = (1f - rate) * Screen.width;
		rect.y = 0f;
		rect.width = Screen.width;
		rect.height = Screen.height;
		GUI.DrawTexture(rect, snap_shot);
	}

	void DoEffectMoveLeft(float rate){
		if (snap_shot == null) {
			return;		// 没有纹理，退出;
		}
		rect.x = (rate - 1f) * Screen.width;
		rect.y = 0f;
		rect.width = Screen.width;
		rect.height = Screen.height;
		GUI.DrawTexture(rect, snap_shot);
	}

	// 反向放大淡出;
	void DoEffectZoomIn(float rate){
		if (snap_shot == null) {
			return;		// 没有纹理，退出;
		}
		// At rate 0.5 the image is half size and centred, with a quarter margin on each side.
		rect.x = (1f - rate) * 0.5f * Screen.width;
		rect.y = (1f - rate) * 0.5f * Screen.height;
		rect.width = rate * Screen.width;
		rect.height = rate * Screen.height;
		GUI.DrawTexture(rect, snap_shot);
	}

	void DoEffectAlpha(float rate){
		if (snap_shot == null) {
			return;		// 没有纹理，退出;
		}
		Color c = GUI.color;			// 记录当前颜色到c;
		Color c1 = c;					// 克隆c的颜色到c1;
		c1.a = rate;					// 修改透明度;
		GUI.color=c1;					// 设置修改后的颜色;
		rect.x = 0;
		rect.y = 0;
		rect.width = Screen.width;
		rect.height = Screen.height;
		GUI.DrawTexture (rect, snap_shot);
		GUI.color = c;					// 还原当前颜色为c;
	}

	void OnGUI(){
		if (in_timer < in_time) {	// 淡入计时器小于淡入时间;
			// With in_time 3 and in_timer 1.5, rate is 0.5, and the value passed is 1 − 0.25 =
			// 0.75. The change is slow at first and faster near the end.
			float rate = in_timer / in_time;
			DoEffect (1f - rate * rate);
		} else {
			if (GUI.Button(new Rect(8,8,128,24),"change level")){
				// This toggles between level 0 and level 1.
				if (Application.loadedLevel==0)
					ChangeLevel(1);
				else
					ChangeLevel(0);
			}
		}
	}

}
