/*
 * Fills a device list with one row per discovered device, each row showing the device name and a
 * connect button with a translated caption. Clicking the button passes that row's device info to
 * ConnectButtonClickAction.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.ModelServices.Connectivity;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow.Adapters
{

	public sealed class AccessoryDiscoveryItemLayoutArrayAdapter : ArrayAdapter<IDeviceInfo>
	{
		private readonly string _connectButtonTranslation;

		public AccessoryDiscoveryItemLayoutArrayAdapter (Context context, string connectButtonTranslation)
			:base(context, Resource.Layout.AccessoryDiscoveryAdapterLayout)
		{
			_connectButtonTranslation = connectButtonTranslation;
		}
			
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var deviceInfo = GetItem (position);

			var inflater = (LayoutInflater)Context.GetSystemService (Context.LayoutInflaterService);
			// A fresh row is inflated on every call and convertView is ignored, so each call
			// builds a new button with a single click handler attached.
			var view = inflater.Inflate (Resource.Layout.AccessoryDiscoveryAdapterLayout, parent, false);
			var deviceName = (TextView)view.FindViewById (Resource.Id.device_name);
			deviceName.SetText (deviceInfo.Name, TextView.BufferType.Normal);

			var connectButton = (Button)view.FindViewById(Resource.Id.connect_button);
			connectButton.Text = _connectButtonTranslation;
			// The lambda captures this position's deviceInfo, and ConnectButtonClickAction is read
			// at click time, so the property can be assigned after the rows have been built.
			connectButton.Click += (object s, EventArgs e) =>
			{
				ConnectButtonClickAction(deviceInfo);
			};

			return view;
		}

		public Action<IDeviceInfo> ConnectButtonClickAction { get; set; }
	}
}
