/// <summary>
/// A step with doIt, undo and redo calls, each answering with a bool, plus an isUndoable query.
/// </summary>
public interface IAction {
	bool isUndoable();
	bool doIt();
	bool undo();
	bool redo();
}
