/*
 * Names numbered constants from one to ten. The values are explicit and declared out of order, so
 * member order means nothing, the numbers do, and zero has no name.
 */
namespace Selriren.Base.Interfaces
{
	public enum ConstantEnum
	{
		Version							= 1 ,
		ApplicationName					= 3 ,
		EstablishmentName				= 4 ,
		EstablishmentAddress			= 6 ,
		EstablishmentPhone				= 7 ,
		ReportCreatorSignature			= 5 ,
		NextWaybillNumber				= 2 ,
		NextSeasonSwitch				= 8 ,
		DayKindForDeletedSchedule		= 9 ,
		RosterLockDate					= 10,
	}
}
