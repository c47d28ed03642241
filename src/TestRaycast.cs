/*
 * Handles mouse hover and dragging over a tile grid. Each frame, unless the pointer is over UI,
 * one ray against objSelMask sets objSelected when it hits objectToMove. A second ray against
 * layMask finds the hovered TileProperty. Entering a new tile resets the old one, then either
 * snaps a dragged objectToMove onto the new tile and tints it green, or highlights it when no
 * object is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TestRaycast : MonoBehaviour
{

    public LayerMask layMask;
    public Camera mainCam;
    [SerializeField]TileProperty curTileProp;//only one of these tiles
    public GameObject objectToMove;

    [SerializeField] bool dragging;

    public LayerMask objSelMask;
    public bool objSelected;

    void Update()
    {
        Ray ray = mainCam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (EventSystem.current)
        {
            if (EventSystem.current.IsPointerOverGameObject())
                return;
        }
        // A hit on some other object in objSelMask leaves objSelected unchanged; only a miss
        // clears it.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, objSelMask))
        {
            if (hit.collider.gameObject == objectToMove)
            {
                if (!objSelected)
                objSelected = true;
            }

            
        }
        else
        {
            if (objSelected)
            objSelected = false;
        }


        if (Physics.Raycast(ray, out hit, Mathf.Infinity, layMask))
        {
            if (hit.collider.gameObject.GetComponent<TileProperty>())
            {
                // Work is done only on entering a tile not yet selected, so a dragged object moves
                // one tile at a time as the cursor crosses tiles.
                if (!hit.collider.gameObject.GetComponent<TileProperty>().selected)
                {
                    if(curTileProp)
                    {
                        if (!curTileProp.onTile)
                        {
                            curTileProp.TileNormal();
                        }
                        curTileProp.selected = false;
                    }
                   
                    curTileProp = hit.collider.gameObject.GetComponent<TileProperty>();
                    curTileProp.selected = true;
                    if (objectToMove)
                    {
                        if (dragging && objSelected)
                        {
                            objectToMove.transform.position = hit.collider.transform.position;
                            if(!curTileProp.onTile)
                            curTileProp.TileGreen();
                        }
                    }
                    else
                    {
                        curTileProp.TiledSelected();
                    }
                }
            }

            // This is set after the move above, so the drag check uses the button state from the
            // last frame that hit a tile; when no tile is hit it is not updated.
            if (Input.GetMouseButton(0))
            {
                dragging = true;
            }
            else
            {
                dragging = false;
            }

        }
    }






}
