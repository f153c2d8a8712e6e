/*
 * Concrete UnityEvent subclasses taking one, two or three typed arguments.
 */
using UnityEngine.Events;

public class TemplateEvent<T> : UnityEvent<T> { }

public class TemplateEvent<T0, T1> : UnityEvent<T0, T1> { }

public class TemplateEvent<T0, T1, T2> : UnityEvent<T0, T1, T2> { }
