/*
 * Empty component; MainBody looks it up among its children in Start.
 */
using UnityEngine;


public class InputUnit : MonoBehaviour
{

}
