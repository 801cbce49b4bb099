/*
 * Keeps undo and redo history for IAction objects in two stacks. DoAction drops the redo history,
 * then records and runs the new action. Undo moves the top action to the redo stack after
 * reversing it, and Redo moves it back after running it again.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public class ActionStack: IActionStack {
	
		private Stack<IAction> actionStack = new Stack<IAction>();
		private Stack<IAction> redoStack = new Stack<IAction>();
	
		public ActionStack() {
		}
	
		public bool DoAction(IAction action) {
		ClearRedoStack();
		    // The action is pushed before doIt runs, so an action that returns false still stays
		    // in the history and can be undone.
		    actionStack.Push(action);
		    return action.doIt();
		}
	
		public bool Undo() {
	        if (actionStack.Count > 0) {
	            IAction action = actionStack.Pop();
	            action.undo();
	            redoStack.Push(action);
	            return true;
	        }
		       return false;
	    }
	
		public bool Redo() {
		    if (redoStack.Count > 0) {
		        IAction action = redoStack.Pop();
		        action.doIt();
		        actionStack.Push(action);
		        return true;
		    }
		    return false;
		}
	
    	public void ClearRedoStack(){
	        // The foreach casts each entry to IDisposable, so every action on the redo stack must
	        // implement it or the cast throws.
	        foreach (IDisposable remainder in redoStack){
	            remainder.Dispose();
	        }
	        redoStack.Clear();
        }
}
