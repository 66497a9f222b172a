using UnityEngine;
class GameUtils
{
	public static void configDefault ()
	{
		Camera camera = Camera.main;
		// Uses 95 percent of the visible height as margin.
		float height = 2f * camera.orthographicSize * 0.95f;
		float width = height * camera.aspect;
		
		// On a portrait screen rows and columns swap so more cells run along the longer side.
		if (width < height) {
			// flip the direction if width smaller height
			// to make the board wider
			int temp = Config.MAX_ROWS;
			Config.MAX_ROWS = Config.MAX_COLS;
			Config.MAX_COLS = temp;
		}
		// Cells are truncated to whole units, so the grid may fall slightly short of the width.
		Config.CELL_WIDTH = (int)(width / Config.MAX_COLS);
		Config.CELL_HEIGHT = (int)(height / Config.MAX_ROWS);
		Sprite sprite = Resources.Load <Sprite>("Images/cell");
		if(sprite != null){
			// The sprite size replaces CELL_SIZE only when the image loads.
			Config.CELL_SIZE = sprite.bounds.size;
		}
	}
}
