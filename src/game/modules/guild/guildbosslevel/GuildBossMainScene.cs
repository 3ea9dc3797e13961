/*
 * Scrolls the main map mesh horizontally by adding x to its main texture's horizontal offset on
 * each call, while setting the vertical offset to zero.
 */
using UnityEngine;

namespace game.modules.guild.guildbosslevel
{
    public class GuildBossMainScene : MonoBehaviour
    {
        [UIChild("S_Map_Main_Show_DoaLOGO")]
        private MeshRenderer m_mapMesh;

        public void MoveMapX(float x)
        {
            float textureX = m_mapMesh.material.GetTextureOffset("_MainTex").x;
            m_mapMesh.material.SetTextureOffset("_MainTex", new Vector2(textureX + x, 0f));
        }

        private void Awake()
        {
            this.InitAllChildren();
        }
    }
}
