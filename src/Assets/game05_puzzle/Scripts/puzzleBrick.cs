/*
 * Drives one jigsaw piece. createBrick builds it from four edge meshes whose UVs are remapped to
 * its cell of the picture, then Update flies it to its dealt position. After that a tap turns it
 * by 90 degrees and a drag moves it. Releasing a drag within the static snapDist of its target
 * cell, with no rotation left, locks it and calls PuzzleManager.snapBrick. Arrival, rotation and
 * snapping also look up the object named PuzzleManager for sounds, the hint GUI and the tutorial
 * hand.
 */
using UnityEngine;

public class puzzleBrick : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Static, so one value serves all bricks; PuzzleManager.updateSnapDist overwrites it, in
    /// board-local units on both axes.
    /// </summary>
    public static float snapDist = 0.2f;
    /// <summary>
    /// False while the brick flies to destinationPos; Update stops the fly-in once it is true.
    /// </summary>
    private bool isClickable = false;
    public bool isPlaced = false;
    /// <summary>
    /// Set by any frame of movement, so a brick that starts at its destination does not notify the
    /// manager.
    /// </summary>
    private bool hasMoved = false;
    /// <summary>
    /// Degrees; targetRotation leads and currentRotation catches up in Update, and both are brought
    /// back under 360 after a full turn.
    /// </summary>
    private float targetRotation = 0;
    private float currentRotation = 0;
    /// <summary>
    /// mousePressedMoved tells a tap, which rotates, from a drag, which tries to snap, in
    /// OnMouseUp.
    /// </summary>
    private bool mousePressed = false, mousePressedMoved = false;
    private Vector3 lastClickLocation;
    public Vector3 destinationPos;
    public int targetPositionX;
    public int targetPositionY;
	private Vector3 lastDragLocation;
	/// <summary>
	/// Offset from the pointer to the brick at press time, so the grab point stays under the
	/// pointer while dragging.
	/// </summary>
	private Vector3 dragDelta;

	#region Movement
	
    // Update is called once per frame
    void Update()
    {

        if (!isClickable)
        {
            if (transform.position != destinationPos)
            {
                // 15 units per second; a step that would overshoot becomes a jump to the target.
                float speed = 15.0f;
                float moveDist = speed * Time.deltaTime;
                hasMoved = true;

                if ((transform.position - destinationPos).magnitude < moveDist)
                {
                    transform.position = destinationPos;
                    isClickable = true;
                    GameObject.Find("PuzzleManager").GetComponent<PuzzleManager>().PuzzleBrickOnTarget();
                    isPlaced = true;
                    OnPuzzlePlaced();
                }
                else
                {

                    Vector3 tPos = Vector3.MoveTowards(transform.position, destinationPos, moveDist);
                    // z is pinned to the destination depth so only x and y travel.
                    tPos.z = destinationPos.z;
                    transform.position = tPos;

                }

            }
            else
            {
                // Reached when MoveTowards landed exactly on the target a frame earlier, which the
                // < test above misses; hasMoved keeps a brick that never moved from being
                // reported.
                isClickable = true;
                isPlaced = true;
                if (hasMoved)
                {
                    GameObject.Find("PuzzleManager").GetComponent<PuzzleManager>().PuzzleBrickOnTarget();
                    OnPuzzlePlaced();
                }
            }
        }

        if (targetRotation != currentRotation)
        {

            // 900 degrees per second finishes a quarter turn in 0.1 s, clamped so it never passes
            // the target.
            float angularSpeed = 900.0f;
            currentRotation += angularSpeed * Time.deltaTime;
            if (currentRotation > targetRotation)
            {
                currentRotation = targetRotation;
            }

            // Once both pass a full turn, 360 is taken off each, so a brick turned four times
            // reads 0, which the snap test needs. For example, current 270 and target 360 reach
            // 360, then both become 0.
            if (targetRotation >= 360f && currentRotation >= 360f)
            {
                targetRotation -= 360f;
                currentRotation -= 360f;
            }
         
            transform.localRotation = Quaternion.AngleAxis(currentRotation, Vector3.forward);
            transform.localScale = Vector3.one;
        }

    }
	
	public void rotate90()
    {
        // Taps add up: two quick taps set the target 180 ahead and Update turns through both.
        targetRotation += 90;
		
		AudioClip rs = GameObject.Find("PuzzleManager").GetComponent<PuzzleManager>().rotateSound;
		if (rs != null)
		{
			SoundAsset asset = new SoundAsset();
			asset.clip = rs;
			asset.delay = 0f;
			asset.volume = 1f;			
			Singleton<Toolbox>.Instance.PlaySound(asset, 0f);
		}
    }

    Vector3 getMouseLocationInWorld()
    {
        Vector3 mouse = new Vector3(
			Input.mousePosition.x, 
			Input.mousePosition.y, 
			Camera.main.transform.position.z);

        return Camera.main.ScreenToWorldPoint(mouse);
    }

    Vector3 getParentLocalPos(Vector3 worldPos)
    {
        return gameObject.transform.parent.worldToLocalMatrix * worldPos;
    }
	
	void OnMouseDrag()
    {
        Vector3 pos = getMouseLocationInWorld();

		Vector3 singleMoveDir = pos - lastDragLocation;
        singleMoveDir.z = 0;

        // lastDragLocation is set only on press, so this trips once the pointer is more than 0.1
        // units (squared 0.01) from the press point.
        if (singleMoveDir.sqrMagnitude > 0.01f)
            mousePressedMoved = true;

		pos.z = this.transform.position.z;

		// Screen corners in world space bound the brick so it cannot be dragged off screen.
		Vector3 bottomLeft = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
		Vector3 topRight = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

		Vector3 newPos = pos + dragDelta;
		newPos.x = Mathf.Max(newPos.x,bottomLeft.x);
		newPos.y = Mathf.Max(newPos.y,bottomLeft.y);
		newPos.x = Mathf.Min(newPos.x,topRight.x);
		newPos.y = Mathf.Min(newPos.y,topRight.y);
		
		transform.position = newPos;
    }
	
	
	void OnMouseDown()
    {
        mousePressedMoved = false;
        mousePressed = true;
        Vector3 p = getMouseLocationInWorld();
        lastClickLocation = p;
		
		lastDragLocation = p;
		
		dragDelta = transform.position - p;
		dragDelta.z = 0;
		
        // Each press gives the brick the next depth in the shared sequence.
        Vector3 pp = transform.position;
        pp.z = PuzzleManager.getNextZValue();
        transform.position = pp;
    }
	
	void OnMouseUp()
    {
        Vector3 pos = getMouseLocationInWorld();
		
        if (!mousePressedMoved)
        {
            rotate90();
        }
        else
        {
            Debug.Log("___snapDist:" + snapDist);

            // With snapDist 0.4 and target (-1, 2), a release at (-1.3, 2.2) gives dx -0.3 and dy
            // 0.2 and snaps; any rotation left, even mid-spin, blocks it.
            float dx = transform.localPosition.x - targetPositionX;
            float dy = transform.localPosition.y - targetPositionY;
            if (Mathf.Abs(dx) < snapDist && Mathf.Abs(dy) < snapDist && currentRotation == 0)
            {
                Vector3 newp = transform.localPosition;
                newp.x = targetPositionX;
                newp.y = targetPositionY;
                newp.z = 0;
                transform.localPosition = newp;
                transform.localRotation = Quaternion.identity;
                transform.localScale = Vector3.one;
                // Disabling the 2D collider stops further mouse events, so a snapped brick is not
                // moved, turned or counted again.
                collider2D.enabled = false;

                Debug.Log("NAME:" + transform.parent.parent.gameObject.name);
                // The manager is found on the parent of the board, so the board must sit under the
                // PuzzleManager object.
                PuzzleManager puzzleMan = transform.parent.parent.gameObject.GetComponent<PuzzleManager>();
                puzzleMan.snapBrick();
                
                AudioClip mOk = GameObject.Find("PuzzleManager").GetComponent<PuzzleManager>().movedOKSound;

				if (mOk != null)
				{
					SoundAsset asset = new SoundAsset();
					asset.clip = mOk;
					asset.delay = 0f;
					asset.volume = 1f;			
					Singleton<Toolbox>.Instance.PlaySound(asset, 0f);
				}
            }
			else
			{
				//No snap - play movedBadSound
                AudioClip mBad = GameObject.Find("PuzzleManager").GetComponent<PuzzleManager>().movedBadSound;
				if (mBad != null)
				{
					SoundAsset asset = new SoundAsset();
					asset.clip = mBad;
					asset.delay = 0f;
					asset.volume = 1f;			
					Singleton<Toolbox>.Instance.PlaySound(asset, 0f);
				}
			}

        }

		// Cleared on every release so the next press starts as a tap.
		mousePressedMoved = false;
        mousePressed = false;
	}
	
	
	
    #endregion

	#region GeneratingPuzzleFromMesh
    
	/// <summary>
	/// Shrinks a picture UV to one cell and moves it there: with sizeX 3, sizeY 2 and offset (1/3,
	/// 1/2), (0.5, 0) becomes (0.167 + 0.333, 0 + 0.5) = (0.5, 0.5).
	/// </summary>
	Vector2 scaleUVVec(Vector2 uv, Vector2 offset, int sizeX, int sizeY)
    {
        uv.x = uv.x / (float)sizeX;
        uv.y = uv.y / (float)sizeY;
        uv += offset;
        return uv;
    }


    /// <summary>
    /// Part 0 keeps (u, v), part 1 maps it to (v, -u), part 2 to (1 - u, 1 - v) and part 3 to (-v,
    /// u); each is then shifted by a half and scaled into cell (x, y). Any other part returns null.
    /// </summary>
    Vector2[] rotateUVs(Vector2[] uvs, int part, int sizeX, int sizeY, int x, int y)
    {
        Vector2 offset = new Vector2((float)x / (float)sizeX, (float)y / (float)sizeY);

        Vector2[] newUVs = null;

        if (part == 0)
        {

            newUVs = new Vector2[uvs.Length];
            for (int i = 0; i < uvs.Length; i++)
            {
                Vector2 vec = uvs[i];
                vec += new Vector2(0.5f, 0.0f);
                vec = scaleUVVec(vec, offset, sizeX, sizeY);
                newUVs[i] = vec;
            }

        }
        else if (part == 1)
        {
            newUVs = new Vector2[uvs.Length];
            for (int i = 0; i < uvs.Length; i++)
            {
                Vector2 vec = uvs[i];

                float tmp = vec.x;
                vec.x = vec.y;
                vec.y = -tmp;

                vec += new Vector2(0.0f, 0.5f);

                vec = scaleUVVec(vec, offset, sizeX, sizeY);
                newUVs[i] = vec;
            }

        }
        else if (part == 2)
        {
            newUVs = new Vector2[uvs.Length];

            for (int i = 0; i < uvs.Length; i++)
            {
                Vector2 vec = uvs[i];
                vec.x = 1.0f - vec.x;
                vec.y = 1.0f - vec.y;
                vec -= new Vector2(0.5f, 0.0f);
                vec = scaleUVVec(vec, offset, sizeX, sizeY);
                newUVs[i] = vec;
            }
        }
        else if (part == 3)
        {
            newUVs = new Vector2[uvs.Length];
            for (int i = 0; i < uvs.Length; i++)
            {
                Vector2 vec = uvs[i];
                float tmp = vec.x;
                vec.x = -vec.y;
                vec.y = tmp;
                vec += new Vector2(1.0f, 0.5f);
                vec = scaleUVVec(vec, offset, sizeX, sizeY);
                newUVs[i] = vec;
            }
        }
        return newUVs;
    }

    

    public int createBrick(Mesh[] meshes, int type, int sizeX, int sizeY, int x, int y)
    {
        targetPositionX = x;
        targetPositionY = y;

        //sets uvs

        Quaternion ox90 = Quaternion.AngleAxis(90.0f, Vector3.right);



        // Every edge mesh is laid flat by 90 degrees about X; edges 1 to 3 are then turned a
        // further 90, 180 and 270 degrees about Y, so the four meshes form the four sides of one
        // piece.
        Quaternion frontR = ox90 * Quaternion.AngleAxis(90.0f, Vector3.up);
        Quaternion rightR = ox90 * Quaternion.AngleAxis(180.0f, Vector3.up);
        Quaternion backR = ox90 * Quaternion.AngleAxis(270.0f, Vector3.up);

        Matrix4x4 fm = Matrix4x4.zero;
        fm.SetTRS(Vector3.zero, ox90, Vector3.one);

        Matrix4x4 fmf = Matrix4x4.identity;
        fmf.SetTRS(Vector3.zero, frontR, Vector3.one);
        Matrix4x4 fmr = Matrix4x4.identity;
        fmr.SetTRS(Vector3.zero, rightR, Vector3.one);
        Matrix4x4 fmb = Matrix4x4.identity;
        fmb.SetTRS(Vector3.zero, backR, Vector3.one);


        Mesh[] instances = new Mesh[4];

        for (int i = 0; i < 4; i++)
        {
            // Copies of the given meshes, so remapping UVs for this cell leaves the shared
            // originals untouched.
            instances[i] = (Mesh)Object.Instantiate(meshes[i]);
        }

        // The manager passes x as -i, so -x here gives picture column i.
        instances[0].uv = rotateUVs(instances[0].uv, 0, sizeX, sizeY, -x, y);
        instances[1].uv = rotateUVs(instances[1].uv, 1, sizeX, sizeY, -x, y);
        instances[2].uv = rotateUVs(instances[2].uv, 2, sizeX, sizeY, -x, y);
        instances[3].uv = rotateUVs(instances[3].uv, 3, sizeX, sizeY, -x, y);

        CombineInstance[] ci = new CombineInstance[4];
        ci[0].mesh = instances[0];
        ci[0].transform = fm;
        ci[1].mesh = instances[1];
        ci[1].transform = fmf;
        ci[2].mesh = instances[2];
        ci[2].transform = fmr;
        ci[3].mesh = instances[3];
        ci[3].transform = fmb;

        Mesh combined = new Mesh();
        // true merges the four parts into one submesh, so the single material set by setTexture
        // covers the whole piece.
        combined.CombineMeshes(ci, true);
        GetComponent<MeshFilter>().mesh = combined;
                        // Starts at a random multiple of 90 (0 to 270) with currentRotation equal,
                        // so no spin plays; the player must turn it back to 0 to snap.
                        targetRotation = UnityEngine.Random.Range(0, 4) * 90.0f;
                currentRotation = targetRotation;
				
				transform.localRotation = Quaternion.AngleAxis(currentRotation, Vector3.forward);

				// x and y are zeroed while z takes the destination depth; the manager then sets
				// the local position.
				Vector3 pps = transform.position;
				pps.x=0;
				pps.y=0;
				pps.z=destinationPos.z;
        transform.position = pps;
        return 1;
    }



    public int setTexture(Texture2D tex)
    {
        // Reading renderer.material gives this renderer its own material instance, so each brick's
        // texture is set on its own.
        renderer.material.mainTexture = tex;
        return 1;
    }
	#endregion
	
	#region Sound
    void OnPuzzlePlaced()
    {
        // Runs each time a brick arrives and returns at the first tagged object not yet placed, so
        // the tutorial starts from the call that finds all placed. Every tagged object needs a
        // puzzleBrick.
        GameObject[] puzzles = GameObject.FindGameObjectsWithTag("Puzzle");
        Debug.Log("puzzles = " + puzzles.Length);

        //hopefully the board
        if (puzzles.Length < 2)
            return;

        foreach (GameObject g in puzzles)
        {
            if (!g.GetComponent<puzzleBrick>().isPlaced)
                return;
        }
        OnAllPuzzlesPlaced();
    }
    void OnAllPuzzlesPlaced()
    {
      GameObject.Find("PuzzleManager").GetComponent<PuzzleManager>().OnAllPuzzlesPlaced();
    }

	#endregion
    
}
