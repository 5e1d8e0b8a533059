// Stand-in for the native dialog plug-in (DialogManager): there is no device dialog, so the dialog is
// written to the console and the answer is read as a line from standard input.
using System;

public class DialogManager
{
	public static readonly DialogManager Instance = new DialogManager ();
	string decide, cancel;

	public void SetLabel (string decide, string cancel, string close)
	{
		this.decide = decide;
		this.cancel = cancel;
	}

	/// <summary>Calls back true when the answer is the decide label.</summary>
	public void ShowSelectDialog (string title, string message, Action<bool> callback)
	{
		Console.WriteLine (title + ": " + message + " [" + decide + "/" + cancel + "]");
		string answer = Console.ReadLine ();
		callback (answer != null && answer.Trim () == decide);
	}
}
