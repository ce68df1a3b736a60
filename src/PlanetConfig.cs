/*
 * Holds only the planet mode's m_IsReadXML flag, which starts false.
 */
using SimpleJson;
using UnityEngine;

public class PlanetConfig
{
    public static bool m_IsReadXML = false;
}
