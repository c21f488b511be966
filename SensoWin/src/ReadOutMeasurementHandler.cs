/*
 * Callback receiving a read-out measurement together with an MDIChild form.
 */
using SensoWin.DataClasses;

namespace SensoWin
{
	public delegate void ReadOutMeasurementHandler(Measurement measurement, MDIChild childForm);
}
