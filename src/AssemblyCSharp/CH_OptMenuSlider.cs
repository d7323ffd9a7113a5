/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharp
{
	public class CH_OptMenuSlider
	{
		public CH_OptMenuSlider ()
		{
		}
	}
}
