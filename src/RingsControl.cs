/*
 * An empty behaviour: it declares no fields and handles no messages.
 */
using UnityEngine;

public class RingsControl : MonoBehaviour
{
}
