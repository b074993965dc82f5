/*
 * iPhone platform that keeps every BasePlatform default unchanged.
 */
using UnityEngine;

public class IOSPlatform : BasePlatform {

}
