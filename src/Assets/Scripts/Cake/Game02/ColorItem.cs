/*
 * Acts as a selectable colour swatch for decorating. Clicking it makes it the CakeManager's
 * current colour item and highlights it in the menu. When useEndCap is set, it registers a
 * Vectrosity end cap under its object name for as long as it exists.
 */
using UnityEngine;
using Vectrosity;

public class ColorItem : MonoBehaviour {
    private CakeManager cakeManager;
    private MenuManager menuManager;
	
	public Color itemColor;
	public Material lineMaterial;
	public int maxPoints;
	public float lineWidth;
	public int minPixelMove;
	public bool useEndCap;
	public Texture2D capTex;
	public Material capMaterial;
	
	public string capID;

	// Use this for initialization
	void Start () {
		capID = name;
		var go = GameObject.Find("CakeManager");
		if(go != null)
		{
			cakeManager = go.GetComponent<CakeManager>();
		}
		go = GameObject.Find("MenuManager");
		if(go != null)
		{
			menuManager = go.GetComponent<MenuManager>();
		}
		
		// Registers a mirrored cap under capID and switches lineMaterial to capMaterial; OnDestroy
		// removes the same ID.
		if(useEndCap) 
		{			
			VectorLine.SetEndCap(capID, EndCap.Mirror, capMaterial, capTex);
			lineMaterial = capMaterial;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
        cakeManager.colorItem = this;
        
        menuManager.SetDecoItemHighlight(gameObject);
        if (cakeManager.decorationMode == DecorationMode.Painting)
        {
        }
	}
	
	void OnDestroy()
	{
		if (useEndCap)
		{
			VectorLine.RemoveEndCap(capID);
		}
	}
}
