/*
 * Same contract as the list view, but bound to one Channel.
 */
using SensoWin.DataClasses;

namespace SensoWin.ViewClasses
{
	interface IChannelView
	{
		Channel channel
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
