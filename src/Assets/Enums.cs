/*
 * Declares serializable enumerations for alien kinds, scaling axis and a state sequence.
 */
using System;

[Serializable]
public enum ALIEN_TYPE {
	FIRST, 
	AFTER, 
	PANIC, 
}
[Serializable]
public enum RATIO_TYPE {
	WIDTH, 
	HEIGHT, 
}
[Serializable]
public enum STATE {
	START, 
	BEHIND, 
	FORWARD, 
	FRONT, 
	BACK, 
	GO_SET, 
	GO, 
}
