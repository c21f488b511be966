/*
 * View contract over a channel list, with viewing options and two refresh calls.
 */
using System.Collections.Generic;

using SensoWin.DataClasses;

namespace SensoWin.ViewClasses
{
	interface IChannelListView
	{
		List<Channel> channels
		{
			get;
			set;
		}

		void updateView();

		void updateViewData();

		MeasurementViewingOptions viewingOptions
		{
			get;
			set;
		}
	}
}
