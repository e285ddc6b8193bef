using UnityEngine;

/// <summary>
/// Values count up from zero in order, so inserting or reordering members shifts every later value.
/// </summary>
public enum SoundPlayer 
{
	BoomNo = 0,
	Die,
	item,
	ShortGun,
	DapChao
}

public enum SoundEnemy
{
	DieBullet =0,
	DieBoom,
	DieKnife,
	ShortGun
}

public enum OtherSound
{
	Colli = 0
}
