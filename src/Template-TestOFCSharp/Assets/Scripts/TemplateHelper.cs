/*
 * An empty MonoBehaviour in the Template namespace with no fields or methods.
 */
using UnityEngine;

namespace Template{
	public class TemplateHelper : MonoBehaviour {
		
	}
}
