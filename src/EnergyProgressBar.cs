using UnityEngine;

public class EnergyProgressBar : MonoBehaviour
{
}
