/*
 * Keeps the attached game object alive when a new scene loads.
 */
using UnityEngine;

[System.Serializable]
public class DontDestroyOnload : MonoBehaviour
{

	#region Methods

	public override void Awake()
	{

		DontDestroyOnLoad(this.transform.gameObject);
	}
	public override void Main()
	{
	}
	#endregion
}
