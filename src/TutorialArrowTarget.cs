using UnityEngine;

public class TutorialArrowTarget : MonoBehaviour
{
}
