/*
 * Supplies the IOSFacebook component as this loader's fb, adding one when none exists.
 */
using UnityEngine;
using Facebook;

namespace Facebook
{
	public class IOSFacebookLoader : CompiledFacebookLoader 
	{
		public IOSFacebookLoader() {}

		protected override IFacebook fb
		{
			get {
				return FBComponentFactory.GetComponent<IOSFacebook>(IfNotExist.AddNew);
			}
		}
	}
}
