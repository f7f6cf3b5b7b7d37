// Stand-in for the native popup plug-in (not its code): a new dialog logs its title and message and
// stays the open dialog until Answer (the host's "answer" command, or a test) raises OnComplete once.
using System;
using UnityEngine;

public enum MNDialogResult
{
	YES,
	NO
}

public class MobileNativeDialog
{
	public static MobileNativeDialog open;
	public event Action<MNDialogResult> OnComplete;

	public MobileNativeDialog(string title, string message)
	{
		Debug.Log("dialog: " + title + " - " + message);
		open = this;
	}

	public static void Answer(MNDialogResult result)
	{
		MobileNativeDialog dialog = open;
		open = null;
		if (dialog != null && dialog.OnComplete != null)
			dialog.OnComplete(result);
	}
}
