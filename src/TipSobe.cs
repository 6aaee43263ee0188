/*
 * Four room kinds, numbered 0 to 3 in declaration order.
 */
using UnityEngine;

public enum TipSobe {
	Dnevna,
	Kuhinja,
	Kupatilo,
	Spavaca
}
