/*
 * Empty MonoBehaviour; attaching it adds no behavior to its object.
 */
using UnityEngine;

public class UStartupScreen : MonoBehaviour
{
}
