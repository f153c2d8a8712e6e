/*
 * A concrete parameterless UnityEvent, used for notifications such as Grid's initEvent.
 */
using UnityEngine.Events;

public class FireEvent : UnityEvent { }
