/*
 * Holds a unit's air-operations landing-queue state, starting with empty aircraft and identifier
 * queues.
 */
using BELREREX;

namespace JalriVo
{
	public class ActiveUnit_AirOps
	{
		protected ActiveUnit mActiveUnit;

		protected Aircraft[] mLandingQueueAircraft;

		protected string[] mLandingQueue;

		public ActiveUnit_AirOps(ref ActiveUnit activeUnit)
		{
			mLandingQueueAircraft = new Aircraft[0];
			mLandingQueue = new string[0];
			mActiveUnit = activeUnit;
		}
	}
}
