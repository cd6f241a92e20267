// Размеры зданий в клетках
public enum Sizes { x1_z1, x2_z2, x3_z2, x4_z2, x4_z4, x8_z8 }

// Тип земли - хранится в файле уровня числом
public enum EarthTipFor { None = 0, Structures, Sea, Harbor, Forest, Ore, FarmEarth }

public enum Structures { None, Road1, Road2, Road3, HouseTraders, Quarry, IronSpring, Lumberjack, Harbor, Garden1, Garden2, Statue1, Cinder }

public enum BuildingClass { None, Roads, Trading, GrandBuilding }

public enum MoveTo { Up, Down, Left, Right, Stop }

// Товары, которые делают мастерские
public enum Goods { Pottery }
