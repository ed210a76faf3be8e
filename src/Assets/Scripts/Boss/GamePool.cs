using UnityEngine;

// Declared by BornAndDate (boyGamePool, girlGamePool), which calls nothing on it.
[System.Serializable]
public class GamePool {
}
