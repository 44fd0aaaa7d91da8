/*
 * Destroys any object that enters this object's trigger collider.
 */
using UnityEngine;

public class Remover : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		Destroy (other.gameObject);
	}
}
