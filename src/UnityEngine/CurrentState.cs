/*
 * Declares a delegate type for methods taking no arguments and returning void.
 */
using UnityEngine;
namespace UnityEngine {
    public delegate void CurrentState();
}
