using UnityEngine;

//Used isometric view exclusively
//Description: This kind of tile property is attached to a tile on the map. We can hover over,
//consume and then clear the tile with a marker. When called into action,
//this script will send you some values that will allow you to do some statistics stuff
//and allow tile manager to save it off to the SaveGameManager properly
//The game loads these variables and then reloads the previous setup before you started
//gameplay. When editing the game though, we can reset it and avoid iniitalizing the variable
//to save off on start

public class TileProperty : MonoBehaviour
{
    public MeshRenderer rendererProp;    

    public Material redOutline;
    public Material greenOutline;
    public Material normalOutline;
    public Material selectedOutline;

    Material cachedRed;
    Material cachedGreen;
    Material cachedNormal;
    Material cachedSelected;
        
    public bool selected;
    public bool onTile;
    public bool tileUsed;
    /// <summary>
    /// -1 means no object on the tile.
    /// </summary>
    public int objectOn = -1;
    public Quaternion objectRotation;
    public Vector3 objectPosition;

   //new serialized object
    public myProp properties;

    /// <summary>
    /// Properties instead of fields, so Unity's serializer skips them while JSON-style serializers
    /// still see them.
    /// </summary>
    [System.Serializable]
    public class myProp
    {
        public bool tileObjectUsed { get; set; }
        public int currentObjectOn { get; set; }
        public Quaternion currentObjectOrientation { get; set; }
        public Vector3 currentObjectPosition { get; set; }
    }
        
    void Awake()
    {
        properties = new myProp();
        // Materials are cached in Awake so later edits to the public slots leave the outlines
        // unchanged.
        cachedRed = redOutline;
        cachedGreen = greenOutline;
        cachedNormal = normalOutline;
        cachedSelected = selectedOutline;
        TileNormal();
    }

    /// <summary>
    /// Must run before saving; properties are only a snapshot from the last call.
    /// </summary>
    public void SetValues()
    {
        properties.tileObjectUsed = tileUsed;
        properties.currentObjectOn = objectOn;
        properties.currentObjectOrientation = objectRotation;
        properties.currentObjectPosition = objectPosition;
    }

    /// <summary>
    /// Reverses SetValues after loading; calling it on a fresh tile gives default values, so
    /// objectOn becomes 0 rather than -1.
    /// </summary>
    public void ReloadValues()
    {
        tileUsed = properties.tileObjectUsed;
        objectOn = properties.currentObjectOn;  
        objectRotation = properties.currentObjectOrientation;
        objectPosition = properties.currentObjectPosition;
    }
    

    public void TiledSelected()
    {
        rendererProp.material = cachedSelected;
    }  

    public void TiledRed()
    {
        rendererProp.material = cachedRed;
    }

    public void TileGreen()
    {
        rendererProp.material = cachedGreen;
    }

    public void TileNormal()
    {
        rendererProp.material = cachedNormal;
    }
}
