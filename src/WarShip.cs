/*
 * Declares an empty component type that adds nothing to Root_Common.
 */
using UnityEngine;

public class WarShip : Root_Common {

}
