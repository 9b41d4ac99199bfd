/*
 * Empty component with no fields or methods, so it only adds an attachable type.
 */
using UnityEngine;

public class T4MPlantObjSC : MonoBehaviour 
{
}
