/*
 * Battle controller contract: Init receives a view and model, and OnButtonCallback receives a
 * GameObject.
 */
namespace BattleSystemMachine
{
    using UnityEngine;

    public interface IBattleCtl
    {
        void Init(UIBattleView v, IBattleModel m);

        void OnButtonCallback(GameObject go);

        void SetLuckValue(int value);

        void InitButtonState(GameObject go);
    }
}
