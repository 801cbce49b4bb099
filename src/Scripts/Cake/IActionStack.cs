/// <summary>
/// Runs IAction steps through DoAction, Undo and Redo, each answering with a bool, and can empty
/// the redo stack.
/// </summary>
public interface IActionStack {
	bool DoAction(IAction action);
	bool Undo();
	bool Redo();
	void ClearRedoStack();
}
