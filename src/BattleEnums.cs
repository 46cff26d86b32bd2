// 액터 상태 (FSM 인덱스)
public enum eState
{
	/// <summary>
	/// Values double as FSM state indices, and the actors register their states under them, so
	/// reordering changes the mapping.
	/// </summary>
	NONE = 0, IDLE, SPAWN, KNOCK, APPEAR, STAY, STAND, MOVE, RUN, ATTACK_READY, ATTACK, HIT, STUN, TEMPTATION, SLEEP,
	DIE, DISAPPEAR, DISAPPEARGOOD, OPEN, CLOSE, PET_SKILL, PET_TIRED, PET_VICTORY, LANDING,
}

// Animator "State" 값
public enum eMecanimState
{
	/// <summary>
	/// ChangeAni writes these as ints to the Animator "State" parameter, so the order must match
	/// the controller's transitions.
	/// </summary>
	Stand = 0, Move, Attack_Ready, Attack, MoveAttack, Hit, WrongHit, Stun, Landing, Knock, Death,
	Boss_Attack1_Ready, Boss_Attack1, Boss_Attack2_Ready, Boss_Attack2, Boss_Attack3_Ready, Boss_Attack3, Boss_Attack4,
}

// 오프닝 캐릭터 Animator "State" 값
public enum eActionState
{
	RUN = 1, RUN_FURY_MODE = 2,
}

// 보스 HP 단계 (Step01~03_Pattern)
public enum STEP_INFO
{
	/// <summary>
	/// The values index Pattern_Table, which holds exactly three lists.
	/// </summary>
	FIRST_STEP = 0, SECOND_STEP, THIRD_STEP,
}

// 필살기 게이지 칸 수
public enum Special
{
	kTotal = 5,
}

// 오늘의 이벤트 없음
public static class Player_Event_Enjoy
{
	public const DailyEvent.Type_DailyEvent NONE = DailyEvent.Type_DailyEvent.NONE;
}

public enum GameActor_Move_Direction
{
	NONE = 0, LEFT, RIGHT, FRONT, BACK,
}
