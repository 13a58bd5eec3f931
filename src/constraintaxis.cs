/*
 * Three axis values, X, Y and Z, for picking one constraint axis.
 */
using UnityEngine;

public enum ConstraintAxis {
	X,
	Y,
	Z
}
