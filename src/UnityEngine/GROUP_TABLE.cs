/*
 * Names four values, WIN through POINTS, numbered zero to three.
 */
namespace UnityEngine {
    public enum GROUP_TABLE {
        WIN,
        LOST,
        TIED,
        POINTS
    }
}
