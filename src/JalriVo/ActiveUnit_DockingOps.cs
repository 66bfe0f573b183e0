/*
 * Holds a unit's docking and underway-replenishment state. A unit creates it through DockingOps on
 * first use. It starts with an empty UNREP queue and float_2 at 0.3. The condition is never
 * assigned here, so GetDockingOpsCondition reports Underway, the enum's zero value.
 */
using DarkUI.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BELREREX;

namespace JalriVo
{
	public sealed class ActiveUnit_DockingOps
	{
		public enum EDockingOpsCondition : byte
		{
			Underway,
			Docked,
			DeployingUnderway,
			Docking,
			RTB,
			Readying,
			ManoeuveringToRefuel,
			Replenishing,
			ProvidingUNREP,
			RechargingBatteries,
			SettlingForCargoTransfer
		}

		public float float_2;

		protected ActiveUnit mActiveUnit;

		private List<string> listUNREP_Queue;

		private EDockingOpsCondition eDockingOpsCondition;

		public ActiveUnit_DockingOps(ref ActiveUnit activeUnit)
		{
			SetUNREP_Queue(new List<string>());
			float_2 = 0.3f;
			mActiveUnit = activeUnit;
		}

		public void SetUNREP_Queue(List<string> queue)
		{
			listUNREP_Queue = queue;
		}

		public EDockingOpsCondition GetDockingOpsCondition()
		{
			return eDockingOpsCondition;
		}
	}
}
