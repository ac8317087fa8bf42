/*
 * Observer callbacks for the PVP model; ShowEnemyTeamUI receives arena start info.
 */
using UnityEngine;
using warprotocol;

namespace PVPSystem
{
    public interface IPVPObserve
    {
        void UpdataHeroUI();
        void UpdataAddHeroUI();
        void ShowEnemyTeamUI(SCArenaStartInfo startInfo);
    }
}
