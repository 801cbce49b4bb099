/*
 * Runs one round of a jigsaw minigame. Two menu calls choose a picture and a grid size, and the
 * start control is enabled once both have arrived. StartPuzzle then builds every brick, deals it a
 * shuffled spot in two side fields, gives neighbouring bricks matching edges and fits the board to
 * the hint plane. Bricks report back through PuzzleBrickOnTarget and OnAllPuzzlesPlaced, which
 * show the hint GUI and start the tutorial hand, and through snapBrick, which counts correct
 * placements and shows the reward when the last one lands. After the reward, a left click reloads
 * the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PuzzleManager : MonoBehaviour 
{
    /// <summary>
    /// Edge meshes: index 0 is used for every outer border edge, and each inner edge draws an index
    /// from 1 up, paired with its partner by getEdgeType (1 with 2, 3 with 4).
    /// </summary>
    public Mesh[] meshes;
    public Texture2D[] textures;
    public Texture2D[] textureHints;
    public GameObject puzzlePref;
    public GameObject hintPlane;
    public GameObject hintGUI;
    /// <summary>
    /// Base snap tolerance for a 3-row grid; updateSnapDist scales it by selectedY / 3 before
    /// handing it to every brick.
    /// </summary>
    [Range(0.0f,0.5f)]
    public float snapDist = 0.2f;
    /// <summary>
    /// Value last pushed to the bricks; Update compares snapDist against it to catch run-time
    /// edits.
    /// </summary>
    private float _lastSnapDist=-1f;

    public AudioClip startSound;
    public AudioClip rotateSound;
    public AudioClip movedOKSound;
    public AudioClip movedBadSound;


    /// <summary>
    /// Fields 1 and 2 are the rectangles where the first and second halves of the bricks are dealt
    /// before play; see generateRandomPositions.
    /// </summary>
    public Vector2 field1Start = new Vector2(0.0f, 0.0f);
    public Vector2 field1End = new Vector2(5.0f, 5.0f);

    public Vector2 field2Start = new Vector2(0.0f, 0.0f);
    public Vector2 field2End = new Vector2(5.0f, 5.0f);

    private int sceneIndex=0;
    /// <summary>
    /// Static, so it is shared and kept across a scene reload; createPuzzles sets it to sizeX *
    /// sizeY and resets the snapped count.
    /// </summary>
    static private int puzzleBrickNumber;
    static private int snappedPuzzleBrickNumber;

    /// <summary>
    /// Both flags must be true before the start control is enabled; setSceneIndex and
    /// setPuzzleNumber may come in either order.
    /// </summary>
    private bool sceneSelected = false, sceneSizeSelected = false;

    /// <summary>
    /// Grid size used by the parameterless StartPuzzle, by the snap scaling and by the starting
    /// local position of new bricks.
    /// </summary>
    private int selectedX = 2, selectedY = 3;

  //  edgeTypes[0] - the top edge of the puzzle, 
    //[1] - the right, [2] - the bittom edge, [3] - the left edge.
    //The edges of the neighbour pieces must have oposite values.
    //Each edgeType has index, value from 1 to meshes.Count() - 1.
    //The edge is identified by the position of the brick, and the edge number - getEdgeIndex.
    private Dictionary<int, int> edgeTypes;


    void Start () 
	{
		sceneSelected = false;
		sceneSizeSelected = false;
		updateSnapDist(0.2f);
	}


    public void StartPuzzle(int x, int y)
    {
        createPuzzles(x, y);
    }

    public void StartPuzzle()
    {
        createPuzzles(selectedX, selectedY);
    }


    public void setSceneIndex(int idx)
    {
        sceneIndex = idx;
        sceneSelected = true;

        if (sceneSelected && sceneSizeSelected)
        {
            enableStartButton();
        }
    }

    void enableStartButton()
    {
        GameObject startButton = GameObject.Find("UI_Start");
        Game05_Start startScr = startButton.GetComponent<Game05_Start>();
        startScr.setActive();
    }

    public void setPuzzleNumber(int x, int y)
    {
        selectedX = x;
        selectedY = y;
		updateSnapDist(snapDist);

        sceneSizeSelected = true;

        if (sceneSelected && sceneSizeSelected)
        {
            enableStartButton();
        }
    }

    private bool TutPlayed = false;
    //when all pieces are ready to drag:
    public GameObject tutSelectedPuzzle;

    /// <summary>
    /// Counts bricks that finished their fly-in; createPuzzles does not reset it.
    /// </summary>
    int bricksAtTarget=0;
    public void PuzzleBrickOnTarget()
    {
        bricksAtTarget++;
        Debug.Log("PuzzleBrickOnTarget: " + bricksAtTarget);
        // Once as many bricks as were created have arrived, the hint GUI is shown.
        if (bricksAtTarget >= puzzleBrickNumber)
        {
            hintGUI.SetActive(true);

        }
    }

    /// <summary>
    /// The value applied comes from the snapDist field: snapDist 0.2 with selectedY 6 gives the
    /// bricks 0.2 * 6 / 3 = 0.4 local units. Recording _lastSnapDist stops Update from reapplying
    /// it every frame.
    /// </summary>
    private void updateSnapDist(float dist)
    {
        puzzleBrick.snapDist = snapDist * selectedY / 3;
        _lastSnapDist = snapDist;
    }

    public void setHintActive(bool act)
    {
        hintPlane.SetActive(act);
    }

    GameObject rewardPrefab;
    bool finishDone = false;
    // Update is called once per frame
    void Update () 
	{
		// A change of more than 0.001, such as an edit in the Inspector, is passed on to the
		// bricks.
		if (Mathf.Abs(_lastSnapDist-snapDist)>0.001f)
		{
			updateSnapDist(snapDist);
		}

        // Only after endGame has shown the reward does a left click clear it and reload the
        // current scene for a fresh round.
        if (finishDone && Input.GetMouseButtonDown(0))
        {
            if (rewardPrefab != null)
            {
                Object.Destroy(rewardPrefab);
                rewardPrefab = null;
            }
            finishDone = false;
            Application.LoadLevel(Application.loadedLevelName);
        }
    }

    void endGame()
    {
        // finishDone keeps a second call from creating a second reward.
        if (!finishDone)
        {
            //show reward screen:
            Object rewardPrefabRes = Resources.Load("RewardTest");
            rewardPrefab = Object.Instantiate(rewardPrefabRes) as GameObject;
            // Float Random.Range below 1.9999 casts to 0 or 1, picking one of the two cheers.
            int r = (int)Random.Range(0f, 1.9999f);
            if (r == 0)
            {
            	RewardText_Script.playFinishSound(SoundIDs.minigame_bravo);
            }
            if (r == 1)
            {
            	RewardText_Script.playFinishSound(SoundIDs.minigame_great);
            }
            finishDone = true;
           
        }
    }


    public void snapBrick()
    {
        snappedPuzzleBrickNumber++;

        // Exact equality, so endGame runs when the last brick snaps; createPuzzles set the count
        // to 0.
        if (snappedPuzzleBrickNumber == puzzleBrickNumber)
        {
            endGame();
        }

    }

    void setupPuzzleBoard(int sizeX, int sizeY)
    {
        GameObject board = GameObject.Find("PuzzleBoard");
        board.transform.localRotation = Quaternion.identity;
        board.transform.position = Vector3.zero;
        // The hint plane's x and z local scale times 10, divided below by columns (sizeY) and rows
        // (sizeX), makes one board-local unit equal one cell.
        Vector3 sz = new Vector3(hintPlane.transform.localScale.x * 10, hintPlane.transform.localScale.z * 10, 1);

        //create a puzzle board, and scale it to the size so it fit the hint:
        sz.x /= sizeY;
        sz.y /= sizeX;

        // Shifts the board by half a cell minus half the board: cells 2 wide with sizeY 3 give x =
        // 0.5 * 2 - 1.5 * 2 = -2.
        Vector3 boardPos = board.transform.position;
        Vector3 boardOffset = new Vector3(0.5f, 0.5f, 0);
        boardOffset.Scale(sz);
        boardPos += boardOffset;

        Vector3 halfBoardSize = new Vector3(sizeY * 0.5f, sizeX * 0.5f, 0);
        halfBoardSize.Scale(sz);
        boardPos -= halfBoardSize;

        board.transform.position = boardPos;
        board.transform.localScale = sz;
    }

    public int createPuzzles(int sizeX, int sizeY)
    {
        
		if (startSound != null)
		{
			SoundAsset asset = new SoundAsset();
			asset.clip = startSound;
			asset.delay = 0f;
			asset.volume = 1f;			
			Singleton<Toolbox>.Instance.PlaySound(asset, 0f);
		}

        // sizeX is the number of rows and sizeY the number of columns; the product sizes both the
        // position pool and the win check.
        puzzleBrickNumber = sizeX * sizeY;
        generateRandomPositions(puzzleBrickNumber);

        snappedPuzzleBrickNumber = 0;

        hintPlane.renderer.material.mainTexture = textureHints[sceneIndex];
        
        GameObject board = GameObject.Find("PuzzleBoard");

        // A new table each round, so edge shapes from an earlier grid are not reused.
        edgeTypes = new Dictionary<int,int>();

        for (int j = 0; j < sizeX; j++)
        {
            for (int i = 0; i < sizeY; i++)
            {
                Vector3 pos = getNextRandomPosition();
                float posX = pos.x;
                float posY = pos.y;

                float z = getNextZValue();

                // Each brick gets its own depth from getNextZValue, so no two bricks share a z.
                GameObject puzzleObj = GameObject.Instantiate(puzzlePref, new Vector3(0, 0, z), Quaternion.identity) as GameObject;
                puzzleBrick puzzle = (puzzleBrick)puzzleObj.GetComponent(typeof(puzzleBrick));

                updateSnapDist(snapDist);
                puzzleObj.transform.parent = board.transform;

                Mesh[] mes = new Mesh[4];

                // Border edges get the flat mesh 0: j 0 on edge 1, the last j on edge 3, i 0 on
                // edge 2, the last i on edge 0. Only inner edges reach getEdgeType, so
                // getEdgeIndex never steps outside the grid.
                if (j == 0)
                    mes[1] = meshes[0];
                
                if (j == sizeX - 1)
                    mes[3] = meshes[0];
                
                if (i == 0)
                    mes[2] = meshes[0];
                
                if (i == sizeY - 1)
                    mes[0] = meshes[0];

                for (int k = 0; k < 4; k++)
                {
                    if (mes[k] == null)
                        mes[k] = meshes[getEdgeType(i, j, k)];
                }

                // The brick receives sizeY as its width and sizeX as its height, with target cell
                // (-i, j) in board-local units.
                puzzle.createBrick(mes, 0, sizeY, sizeX, -i, j);
                // destinationPos is the world position the brick flies to before it can be
                // dragged; its z is the depth picked above.
                puzzle.destinationPos.x = posX;
                puzzle.destinationPos.y = posY;
                puzzle.destinationPos.z = z;
                puzzle.setTexture(textures[sceneIndex]);
                puzzleObj.transform.localPosition = new Vector3(selectedX * (-1.0f) / 2.0f, selectedY * (1.0f) / 2.0f, z);
            }
        }

        setupPuzzleBoard(sizeX, sizeY);

        return 1;
    }

    ArrayList randomPos;
    void generateRandomPositions(int count)
    {
        if (randomPos == null)
        {
            randomPos = new ArrayList();
        }
        else 
        {
            randomPos.Clear();
        }
        // Integer halving: for 6 bricks, 3 go to field 1 at y fractions 0, 1/3 and 2/3, and 3 go
        // to field 2 the same way; an odd count puts the extra brick in field 2.
        int first = count / 2;
        
        // less space
        for (int i = 0; i < first; i++)
        {
            float x = field1Start.x + (field1End.x - field1Start.x) * Random.Range(0.0f, 1.0f);
            float y = field1Start.y + (field1End.y - field1Start.y) * (float)i / (float)first;

            // createPuzzles reads only x and y from these; the depth comes from getNextZValue.
            Vector3 pos = new Vector3(x,y,1.0f);
            randomPos.Add(pos);
        }
        
        // more space
        for (int i = first; i< count; i++)
        {
            float x = field2Start.x + (field2End.x - field2Start.x) * Random.Range(0.0f, 1.0f);
            float y = field2Start.y + (field2End.y - field2Start.y) * (float)(i - first) / (float)(count - first);

            Vector3 pos = new Vector3(x,y,1.0f);
            randomPos.Add(pos);
        }
        
    }
    
    Vector3 getNextRandomPosition()
    {
        // Drawing a random index and removing it deals every generated position once, in shuffled
        // order; the pool must not be empty.
        int index = Random.Range(0, randomPos.Count);
        Vector3 res =(Vector3) randomPos[index];
        randomPos.RemoveAt(index);
        return res;
    }

    /// <summary>
    /// Maps both sides of a shared edge to one key: edge 2 of (x, y) becomes edge 0 of (x - 1, y),
    /// and edge 3 becomes edge 1 of (x, y + 1). For example (2, 1, 2) and (1, 1, 0) both give
    /// 10100.
    /// </summary>
    int getEdgeIndex(int x, int y, int edge)
    {
        if (edge == 2)
        {
            edge = 0;
            x--;
        }
        else if (edge == 3)
        { 
            edge = 1;
            y++;
        }
        return x * 10000 + y * 100 + edge;
    }


    int getEdgeType(int x, int y, int edge)
    {

        // The first side asked picks a random type from 1 to meshes.Length - 1 and stores it; the
        // second side gets the partner, odd types rising by one and even ones falling by one (3
        // gives 4, 4 gives 3).
        int edgeIndex = getEdgeIndex(x, y, edge);
        int edgeType = 0;
        if (edgeTypes.TryGetValue(edgeIndex, out edgeType))
        {
            if (edgeType % 2 != 0)
            {
                edgeType++;
            }
            else
            {
                edgeType--;
            }
            return edgeType;
        }

        edgeType = Random.Range(1, meshes.Length);
        edgeTypes.Add(edgeIndex, edgeType);
        return edgeType;
    }



    /// <summary>
    /// Static and not reset: each call returns 0.001 below the last (-0.301, -0.302, …), and bricks
    /// and presses share this one sequence.
    /// </summary>
    static float lastZValue = -0.3f;
    public static float getNextZValue()
    {
        return (lastZValue = lastZValue - 0.001f);
    }

    public void OnAllPuzzlesPlaced()
    {
        GameObject handImg = GameObject.Find("TutorialHand");

        // now calculate which of all puzzles is closest to the board center:
        GameObject[] puzzles = GameObject.FindGameObjectsWithTag("Puzzle");
        // Starts at 100, so the candidate with the smallest |y| below 100 becomes the tutorial
        // target.
        float selectedDist = 100.0f;
        foreach (GameObject puzzle in puzzles)
        {
            // An object named exactly Puzzle is skipped; every other tagged object is a candidate.
            if (puzzle.name == "Puzzle")
                continue;

            if (Mathf.Abs(puzzle.transform.position.y) < selectedDist )
            {
                selectedDist = Mathf.Abs(puzzle.transform.position.y);
                tutSelectedPuzzle = puzzle;
            }
        }

        // The hand is parented to a new holder placed at the chosen brick, so its animation plays
        // relative to that brick.
        GameObject handHolder = new GameObject();
        handHolder.transform.position = tutSelectedPuzzle.transform.position;

        handImg.transform.parent = handHolder.transform;

        // start tutorial animation:
        handImg.animation.Play("TutHand03");
    }
}
