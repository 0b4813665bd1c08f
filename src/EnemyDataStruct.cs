/*
 * Serializable inspector data for boss schedules. PhaseData pairs an HP threshold with an override
 * list and an ordered normal action list. Actions are found by name, and each carries a
 * UnityEvent, delays and the bullet guns to fire.
 */
using UnityEngine;
using UnityEngine.Events;
using Sirenix.OdinInspector;
using DG.Tweening;

[System.Serializable]
public class BulletData
{
    public UbhShotCtrl bulletInfo;
    [Title("Thời gian chờ bắn giữa các loại đạn")]

    public float timeNextShoot;
}
[System.Serializable]
public class ActionInPhase
{
    [Title("Điểm bắt đầu action mới"), GUIColor(255, 0, 0)]
    public string actionName = string.Empty;
    public UnityEvent action;
    [Title("Thời gian chờ thực hiện action tiếp theo ")]
    public float timeNextAction;
    [Title("Dữ liệu loại đạn cần bắn ")]
    public BulletData[] bulletData;
    [Title("Loop lại action ?")]
    public bool isLoop;
    /// <summary>
    /// Only read when isLoop is set; the action then repeats every timeLoop seconds.
    /// </summary>
    [Title("Thời gian loop lại action"),ShowIf("isLoop", true)]
    public float timeLoop;



}


[System.Serializable]
public class PhaseData
{
    [Title("Điểm bắt đầu phase mới"), GUIColor(255, 255, 0)]
    public float hpPercent;
    public Override listactionOverride;
    public ActionInPhase[] listActionInPhase;
}
[System.Serializable]
public class ActionInOverride
{
    [GUIColor(255, 0, 0)]
    public string actionOverrideName;
    public UnityEvent action;
    public BulletData[] bulletData;
    public float moveDuration;
    public float timeNextAction;
    public Ease ease = Ease.Linear;
}
[System.Serializable]
public class Override
{
    public ActionInOverride[] actionInOverride;
    /// <summary>
    /// Copied into the boss's countdown timer when an override sequence starts.
    /// </summary>
    public float timeValueOverride;
}
