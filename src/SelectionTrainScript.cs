using UnityEngine;

/// <summary>
/// Marks a tank of the garage; TrainSelectionHandler counts them.
/// </summary>
public class SelectionTrainScript : MonoBehaviour {
}
