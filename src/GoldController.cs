using UnityEngine;

/// <summary>
/// An empty component with no members of its own.
/// </summary>
public class GoldController : MonoBehaviour
{
}
