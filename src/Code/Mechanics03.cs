/*
 * Wraps the placing of one decoration sprite as an undoable action. The constructor only stores
 * the placement, sprite and inedible flag, and doIt builds the GameObject. undo and redo only hide
 * and show that object's renderer, and Dispose destroys it. doIt must run before undo, redo or
 * Dispose, because spot is assigned nowhere else.
 */
using UnityEngine;
using System;

class AddSpotAction : IAction, IDisposable
{
    // Fields
    private GameObject spot;
    private Vector3 position;
    private Vector3 scale;
    private float rotate;
    private Sprite sprite;
    private bool inedible;

    // Implementation
    public AddSpotAction(Vector3 atPosition, float rotZ, Vector3 scaleXYZ, Sprite spr, bool _inedible)
    {
        position = atPosition;
        sprite = spr;
        scale = scaleXYZ;
        rotate = rotZ;

        inedible = _inedible;
    }

    public bool isUndoable()
    {
        return true;
    }

    public bool doIt()
    {
        spot = new GameObject();
        spot.transform.position = position;

        spot.transform.localScale = new Vector3(scale.x, scale.y, 1);   // skala Z nie moze byc 0
        // Only the Z angle is used, in degrees, so the sprite turns within the 2D plane.
        spot.transform.localRotation = Quaternion.Euler(0, 0, rotate);
        spot.AddComponent<SpriteRenderer>().sprite = sprite;
        spot.AddComponent<BoxCollider2D>();   // DecorationSpot drags it; EndDecoration and RestartDecoration switch it
        DecorationSpot decorationSpot = spot.AddComponent<DecorationSpot>();
        spot.tag = "DecorationItem";
        // The flag is copied onto the component after AddComponent, so DecorationSpot holds it
        // from doIt onward.
        decorationSpot.inedible = inedible;

        return true;
    }

    public bool redo()
    {
        // Undo leaves the object in the scene, so redo can show the same instance again instead of
        // rebuilding it.
        spot.renderer.enabled = true;
        return true;
    }

    public bool undo()
    {
        spot.renderer.enabled = false;
        return true;
    }

    public void Dispose()
    {
        // Disposal is the only place the spot is destroyed; an action that is only undone keeps it
        // alive.
        GameObject.Destroy(spot);
    }


}
