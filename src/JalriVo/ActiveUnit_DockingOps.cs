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

		protected ActiveUnit activeUnit_0;

		private List<string> listUNREP_Queue;

		private EDockingOpsCondition eDockingOpsCondition;

		public ActiveUnit_DockingOps(ref ActiveUnit activeUnit)
		{
			vmethod_1(new List<string>());
			float_2 = 0.3f;
			activeUnit_0 = activeUnit;
		}

		public void vmethod_1(List<string> queue)
		{
			listUNREP_Queue = queue;
		}

		public EDockingOpsCondition GetDockingOpsCondition()
		{
			return eDockingOpsCondition;
		}
	}
}
