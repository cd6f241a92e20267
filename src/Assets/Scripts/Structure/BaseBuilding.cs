/*
 * A BaseStructure with nothing added; BaseTrading and BaseFactory derive from it.
 */
using UnityEngine;

public class BaseBuilding : BaseStructure 
{
}
