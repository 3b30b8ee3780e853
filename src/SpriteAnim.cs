using UnityEngine;

[System.Serializable]
public partial class SpriteAnim : MonoBehaviour {

    public int columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond;


    /// <summary>
    /// Runs every frame, so a change to the "run" setting takes effect on the next frame without a
    /// reload.
    /// </summary>
    public void Update()
    {

        //Variables 
        framesPerSecond = PlayerPrefs.GetInt("run", Literals.SPEED_RUN);
        aniSprite(columnSize, rowSize, colFrameStart, rowFrameStart, totalFrames, framesPerSecond);

    }

    public void aniSprite(int columnSize, int rowSize, int colFrameStart, int rowFrameStart, int totalFrames, int framesPerSecond)
    {

        //calculate index 
        int index = (int)(framesPerSecond * Time.time);

        //repeat when exhausting all frames 
        index = index % totalFrames;

        //size of every tile 
        Vector2 size = new Vector2(1.0f / columnSize, 1.0f / rowSize);

        //split into horizontal and vertical index 
        int colFrame = index % columnSize;
        // Dividing by columnSize counts whole rows, so index 7 on a 4-column sheet gives column 3,
        // row 1.
        int rowFrame = index / columnSize;

        //build offset 
        //v coordinate is the bottom of the image in opengl so we need to invert. 
        Vector2 offset = new Vector2((colFrame + colFrameStart) * size.x, 1.0f - size.y - (rowFrame + rowFrameStart) * size.y);

        //apply size and offset 
        renderer.material.mainTextureOffset = offset;
        // Scale picks one tile, for example 0.25 by 0.5 on a 4 by 2 grid.
        renderer.material.mainTextureScale = size;

    }
}
