/*
 * Wraps the creation of one decoration stroke as an undoable action: doIt builds the stroke at the
 * given depth, undo and redo only hide or show it, and Dispose destroys the object.
 */
using UnityEngine;
using System;

class AddStrokeAction : IAction, IDisposable
{
    // Fields
    private GameObject stroke;
    private ColorItem colorItem;
 
    private float depth;

    // Implementation
    public AddStrokeAction(ColorItem item, float d)
    {
        colorItem = item;
        depth = d;
    }

    public bool isUndoable()
    {
        return true;
    }

    public bool doIt()
    {
        stroke = StrokeFactory.CreateStroke(colorItem, depth).gameObject;     // zrobiony kolor = zrobiona warstwa w póżniejszej kolejnosci rysowania
        return true;
    }

    public bool redo()
    {
        // Depends on doIt having run first, because GetDecorationStroke returns null until a
        // stroke exists.
        this.GetDecorationStroke().Hide(false);
        return true;
    }

    public bool undo()
    {
        this.GetDecorationStroke().Hide(true);
        return true;
    }

    public DecorationStroke GetDecorationStroke()
    {
        if (stroke != null)
        {
            return stroke.GetComponent<DecorationStroke>();
        }
        else
        {
            return null;
        }
    }

    public void Dispose()
    {
        GameObject.Destroy(stroke);
    }
}
