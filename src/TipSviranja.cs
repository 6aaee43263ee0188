/*
 * One member, slobodanTip, which is 0 and the default.
 */
using UnityEngine;

public enum TipSviranja {
	slobodanTip
}
