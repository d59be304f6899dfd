// Stand-in for the maker's game server: the answers of its product version checks.
public enum VersionStatus
{
	CanUpgrade,
	MUST_UPGRADE,
	ShouldUpgrade,
	UnknownVersion,
	UPGRADE_RECOMMENDED,
	Uptodate,
}
