/*
 * Delegate types for callbacks taking nothing, a map cell, a cell list or a structure.
 */
using System.Collections.Generic;

public delegate void EventHandler();
public delegate void EventHandlerVectorMap(VectorMap vm);
public delegate void EventHandlerListVectorMap(List<VectorMap> lvm);
public delegate void EventHandlerBaseStructure(BaseStructure bs);
