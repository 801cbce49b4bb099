/*
 * Lets the player decorate one cake sprite. Start swaps the sprite for a writable copy of its
 * texture. Mouse presses and drags paint lines into that copy in Painting mode, and a mouse
 * release in Spotting mode places the selected ornament through the manager's decoration stack.
 * The CakeManager found by name supplies the mode, colour, ornament and sounds. The child tagged
 * CakeMask gives the depth range for ornaments, and ReloadCakeTexture restores the painted copy
 * from the original sprite's pixels.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CakeHandler : MonoBehaviour {

	private CakeManager cakeManager;

	private List<Vector3> currentStrokePoints = new List<Vector3>();

	public float accuracy;

    public GameObject byteGroup;

    private GameObject mask;

    private SpriteRenderer sr;

	private float currentStrokeDepth;

	private Sprite orig_sprite;

	private Vector2 dragStart, dragEnd, preDrag;

    private Sprite drawSprite;
	
	public SoundAsset decoSound;

	/// <summary>
	/// Each read steps the stored offset down by 0.001 while it is above half the mask's local z,
	/// then adds it to this object's z. With a mask z of -0.1 the offset goes 0, -0.001, -0.002 and
	/// so on, until it is no longer above -0.05.
	/// </summary>
	private float StrokeDepth 
	{
		get 
		{
			if (currentStrokeDepth > mask.transform.localPosition.z / 2f)
				currentStrokeDepth -= 0.001f;
			return gameObject.transform.position.z + currentStrokeDepth;
		}
	}

	// Use this for initialization
	void Start () {
		var go = GameObject.Find("CakeManager");
		if(go != null)
		{
			cakeManager = go.GetComponent<CakeManager>();
		}
		currentStrokeDepth = 0f;

		// Only a CakeMask whose direct parent is this object is kept. It is hidden here and shown
		// again in OnCakeLayedOnTable.
		var cakeMasks = GameObject.FindGameObjectsWithTag("CakeMask");
		foreach(var cakeMask in cakeMasks)
		{
			if(transform == cakeMask.transform.parent)
			{
				mask = cakeMask;
				mask.SetActive(false);
			}
		}

        sr = GetComponent<SpriteRenderer>();

        // Painting writes into a fresh linear texture with no mipmaps, of the same size and
        // format, so the original sprite's texture keeps its pixels and ReloadCakeTexture can copy
        // them back later.
        Texture2D drawTex = new Texture2D(sr.sprite.texture.width, sr.sprite.texture.height, sr.sprite.texture.format, false, true);
        drawTex.SetPixels32(sr.sprite.texture.GetPixels32());
        drawTex.Apply();

        // The new sprite uses the original rect, a centred pivot and 200 pixels per unit.
        drawSprite = Sprite.Create(drawTex, sr.sprite.rect, new Vector2(0.5f, 0.5f), 200);

        orig_sprite = sr.sprite;

        sr.sprite = drawSprite;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown() {
        if (Input.GetMouseButtonDown(0))
        {
            Texture2D drawTex = sr.sprite.texture;

            Rect cakeRect = new Rect(sr.bounds.min.x, sr.bounds.min.y, sr.bounds.size.x, sr.bounds.size.y);
            Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Converts the cursor to texture pixels: take the offset from the bounds' lower-left
            // corner, divide by the bounds size and multiply by the texture size. With bounds min
            // x -2, width 4 and a 512-pixel texture, world x 0 maps to pixel 256.
            Vector2 dragPoint = mouseWorldPos - sr.bounds.min;

            dragPoint.x = (dragPoint.x / sr.bounds.size.x) * drawTex.width;
            dragPoint.y = (dragPoint.y / sr.bounds.size.y) * drawTex.height;

            preDrag.x = dragPoint.x;
            preDrag.y = dragPoint.y;
        }
	
	}
	
	void OnMouseExit()
	{		
	}
	
	void OnMouseEnter()
	{		
	}
	
	void OnMouseDrag()
	{
        // Drag frames outside the collider return before preDrag is updated, so the next painted
        // segment starts from the last point that was inside.
        if (!(GetComponent<Collider2D>().OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition))))
        {
            return;
        }

        if (cakeManager.decorationMode == DecorationMode.Painting)
        {
            Texture2D drawTex = sr.sprite.texture;

            Rect cakeRect = new Rect(sr.bounds.min.x, sr.bounds.min.y, sr.bounds.size.x, sr.bounds.size.y);
            Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 dragPoint = mouseWorldPos - sr.bounds.min;

            dragEnd.x = (dragPoint.x / sr.bounds.size.x) * drawTex.width;
            dragEnd.y = (dragPoint.y / sr.bounds.size.y) * drawTex.height;

            // Paints from the previous point to the current one with width 30 in the manager's
            // current colour. Apply uploads the changed pixels so the stroke shows this frame.
            Drawing.PaintLine(dragEnd, preDrag, 30, cakeManager.colorItem.itemColor, 2f, drawTex);

            drawTex.Apply();
        }

        preDrag = dragEnd;
	}

    void OnMouseUp()
    {
        switch (cakeManager.decorationMode)
        {
            case DecorationMode.Painting:
                break;
            case DecorationMode.Spotting:
                // Ornaments are placed on release rather than on press, and only when an ornament
                // is selected.
                if (cakeManager.spotItem != null)
                {
                    SpotItem(Input.mousePosition);
                }
                break;
        }
    }

    void OnCakeLayedOnTable()
    {
		mask.SetActive(true);

		Singleton<Toolbox>.Instance.ReadSound(cakeManager.cakeLayedOnCupboardSound, 0f);
		Singleton<Toolbox>.Instance.PlaySound(cakeManager.g2_land_cake, 0f);
    }

    public void ReloadCakeTexture()
    {
        sr = GetComponent<SpriteRenderer>();
        // Writes the original pixels back into the painted copy. The sizes match because Start
        // built the copy from the same texture dimensions.
        sr.sprite.texture.SetPixels32(orig_sprite.texture.GetPixels32());
        sr.sprite.texture.Apply();
    }
	
	public void SpotItem(Vector3 screenPos)
	{
		Vector3 mpv = screenPos;
		mpv.z = 0;

		mpv = Camera.main.ScreenToWorldPoint(mpv);

        if (!(GetComponent<Collider2D>().OverlapPoint(new Vector2(mpv.x, mpv.y))))
		{
			return;
		}

		// Overlay items get the mask's full local z offset and others get half of it, each minus
		// 0.001. A mask z of -0.2 gives -0.201 and -0.101 relative to the cake.
		if (cakeManager.spotItem.overlay)
		{
			mpv.z = gameObject.transform.position.z + mask.transform.localPosition.z - 0.001f;
		} else
        {
            mpv.z = gameObject.transform.position.z + mask.transform.localPosition.z / 2f - 0.001f;
        }

		var rot = cakeManager.spotItem.rotate;

        if (cakeManager.spotItem.randomRotate)
        {
            // A rotate value of 30 becomes a random angle between -30 and 30. The sign of the
            // configured value does not matter.
            rot = UnityEngine.Random.Range(-Mathf.Abs(rot), Mathf.Abs(rot));
        }

		var scale = new Vector3(cakeManager.spotItem.Scale, cakeManager.spotItem.Scale, 1);

        // Mirrors the ornament horizontally about half the time by negating its x scale.
        if (cakeManager.spotItem.randomFlip && UnityEngine.Random.value > 0.5f)
        {
            scale.x *= -1;
        }

        // The ornament is not created here; it is wrapped in an action and handed to the manager's
        // decoration stack.
        IAction addOrnaments = new AddSpotAction(mpv, rot,
            scale, cakeManager.spotItem.item, cakeManager.spotItem.inedible);

        cakeManager.DecorationStack.DoAction(addOrnaments);

		Singleton<Toolbox>.Instance.PlaySound(decoSound, 0f);
    }
}
