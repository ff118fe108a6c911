/*
 * Declares an empty price configuration class with no members or behavior.
 */
using UnityEngine;

public class PriceConfig
{

}
