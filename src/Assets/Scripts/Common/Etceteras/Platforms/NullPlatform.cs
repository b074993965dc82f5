/*
 * Fallback platform for other runtimes; it inherits every BasePlatform default.
 */
using UnityEngine;

public class NullPlatform : BasePlatform {
}
