using UnityEngine;

// The game's manager. The menu only declares a field of it, so it has no members here.
public class GameManager : MonoBehaviour
{
}
