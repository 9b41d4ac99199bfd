// Stand-in for the health bar package's bar: it holds its value; nothing is drawn here.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
	public int valueCurrent = 100;
}
