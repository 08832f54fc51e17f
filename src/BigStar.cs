/*
 * Each frame sets this RectTransform's local Z rotation to the negative of the referenced
 * parent's, counter-rotating against it.
 */
using UnityEngine;

namespace naichilab
{
	public class BigStar : MonoBehaviour
	{
		[SerializeField] RectTransform parent;
		RectTransform myrect;

		void Start()
		{
			myrect = GetComponent<RectTransform>();
		}

		// Update is called once per frame
		void Update()
		{
			var angle = parent.localRotation.eulerAngles;
			myrect.localEulerAngles = new Vector3(0, 0, -angle.z);
		}
	}
}
