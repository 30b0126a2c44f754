/*
 * An empty behaviour with no fields or messages of its own.
 */
using UnityEngine;

[System.Serializable]
public class Zombie : MonoBehaviour
{
}
