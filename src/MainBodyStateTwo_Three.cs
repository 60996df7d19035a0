/*
 * Empty state; it inherits the base methods, which do nothing.
 */
using UnityEngine;

public class MainBodyStateTwo_Three : FiniteState
{

}
