/*
 * Inspector help-note fields; a context-menu command clears Locked.
 */
using UnityEngine;

public class CFX_InspectorHelp : MonoBehaviour {
public bool Locked;
public string Title;
public string HelpText;
public int MsgType;

[ContextMenu("Unlock editing")]
void Unlock()
{
	Locked = false;
}
}
