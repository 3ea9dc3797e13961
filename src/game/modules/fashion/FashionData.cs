/*
 * Wraps one fashion configuration row, looked up by id from StaticData, together with the owned
 * copy's end time. SetData copies the HeroFashionObj fields into read-only properties, loads
 * display names through TextCsv and resolves the ModelObj and the attribute table. FashionStatus
 * combines this data with FashionManager's owned-fashion dictionary and the hero's current
 * fashion. It reports whether the fashion is for sale, owned for a time or owned forever, and
 * whether it is worn. Path helpers build asset paths from the model name and its animation lists.
 */
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using game.common;

namespace game.modules.fashion
{
    public class FashionData
    {
        /// <summary>
        /// Private so every instance is built from a fashion id.
        /// </summary>
        private FashionData() { }
        /// <summary>
        /// Builds from config only, so EndTime stays -1 and FashionStatus treats an owned copy as
        /// permanent.
        /// </summary>
        public FashionData(int fashionId)
        {
            SetData(fashionId);
        }
        public FashionData(herofashion fashionMsg)
        {
            SetData(fashionMsg.fashionid);
            // Assigned after SetData, even when the id had no config, so a copy built from a
            // server message carries that message's end time.
            m_endTime = fashionMsg.endtime;
        }

        /// <summary>
        /// 设置内容
        /// </summary>
        /// <param name="fashionId"></param>
        private void SetData(int fashionId)
        {
            FashionObj = StaticData.GetData<HeroFashionObj>(fashionId);
            // An unknown id logs and returns early, leaving every property at its default:
            // FashionID 0, Model null, and Attributes the initial empty dictionary.
            if (FashionObj == null)
            {
                FashionDebug.LogError("未知的时装ID："+ fashionId);
                return;
            }
            this.FashionID = fashionId;
            this.FashionIcon = FashionObj.fashion_icon;
            this.FashionQuality = (FashionQuality)FashionObj.fashion_lv;
            this.HeroId = FashionObj.hero_id;
            this.NameId = FashionObj.nameId;
            // Name is the localized text of fight_boss_name, while DrawCardName below keeps the
            // raw key from the same column.
            this.Name = TextCsv.Load(FashionObj.fight_boss_name);
            this.FashionName = TextCsv.Load(FashionObj.hero_fashion_name);
            this.Model = StaticData.GetData<ModelObj>(FashionObj.model);
            this.FashionPoseEffect = FashionObj.fashion_pose_effect;
            this.FashionPoseCamera = FashionObj.pose_camera_anim;
            this.FashionDoublePoseEffect = FashionObj.double_pose_effect;
            this.FashionDoubleSkillEffect = FashionObj.double_attack_effect;
            this.FashionUniqueSkillEffect = FashionObj.fashion_uniqueskills_effect;
            this.FashionUniqueSkillHitEffect = FashionObj.uniqueskills_hit_effect;
            this.FashionUniqueSkillCamera = FashionObj.camera_anim;
            this.FashionMinSkillEffect = FashionObj.fashion_minskill_effect;
            this.ModelRate = FashionObj.model_rate;
            this.HeadIcon = FashionObj.icon;
            this.Plan = FashionObj.plan;
            this.BattleIcon = FashionObj.fight_user_pic;
            this.CardTexture = FashionObj.card_library_pic;
            this.CardScale = FashionObj.card_detail_scale;
            this.CardDetailBg = FashionObj.card_detail_pic;
            this.DrawCardIcon = FashionObj.fight_boss_pic;
            this.DrawCardName = FashionObj.fight_boss_name;
            this.HeroCultivatePos1 = FashionObj.select_position1;
            this.HeroCultivatePos2 = FashionObj.select_position2;
            this.SkillNameBopian = FashionObj.skill_name_bopian;
            this.SetPainting = FashionObj.image2;
            this.PoseSound = FashionObj.sound;
            this.ExperienceItem = FashionObj.taste_item;
            this.ForeverItem = FashionObj.forever_item;
            // Only the value 1 means on sale; 0 or any other value reads as not on sale.
            this.OpenSell = (FashionObj.is_sell == 1);
            this.FashionDescribe = FashionObj.hero_fashion_text;
            this.HeroFashionUniPosition = FashionObj.hero_fashion_uni_position;
            this.HeroNormalCv = FashionObj.hero_nor_cv;
            this.HeroNormalCvAct = FashionObj.hero_nor_cv_act;
            this.HeroSpecialCv = FashionObj.hero_spe_cv;
            this.HeroSpecialCvAct = FashionObj.hero_spe_cv_act;
            this.HeroMainSpecialCvAct = FashionObj.hero_main_spe_cv_act;
            this.HeroMainCv = FashionObj.hero_main_spe_cv;
            this.Interaction_sound_effects = FashionObj.Interaction_sound_effects;
            this.m_attributes = FashionTools.GetAttrbutes(FashionObj.fashion_attribute);
            this.PositionAmend = FashionObj.position_amend;
        }

        #region 私有变量
        /// <summary>
        /// Stays -1 until a server message supplies an end time; FashionStatus treats any value
        /// &lt;= 0 as permanent.
        /// </summary>
        private int m_endTime = -1;
        private int m_quality;
        private int m_power;
        #endregion

        #region 表字段只读属性

        public int EndTime
        {
            get { return m_endTime; }
            private set { this.m_endTime = value; }
        }

        /// <summary>
        /// Ids 1 and 2 map to their positions. Every other id returns null.
        /// </summary>
        public int[] GetSelectPostionByID(int id)
        {
            switch (id)
            {
                case 1:
                    return HeroCultivatePos1;
                case 2:
                    return HeroCultivatePos2;
                default: return null;
            }
        }

        public string GetHeroModelPath()
        {
            // For example, a model named hero_01 gives Assets/Prefabs/Characters/hero_01.prefab;
            // this needs Model to be set.
            return "Assets/Prefabs/Characters/" + Model.name + ".prefab";
        }

        public List<string> GetRoleModelAnims(AnimationClipType type)
        {
            List<string> m_anims = new List<string>();
            string[] action = null;
            // Picks the clip-name list for the requested use; guildRobot uses two fixed clip names
            // instead of the model's lists but still the model's action folder.
            switch (type)
            {
                case AnimationClipType.ui:
                    action = Model.ui_anim;
                    break;
                case AnimationClipType.attack:
                    action = Model.attack_anim;
                    break;
                case AnimationClipType.main:
                    action = Model.main_anim;
                    break;
                case AnimationClipType.guildTrain:
                    action = Model.guild_train_anim;
                    break;
                case AnimationClipType.guildRobot:
                    action = new string[] { "I_robot_01_injure", "I_robot_01_standby" };
                    break;
            }
            for (int i = 0; i < action.Length; i++)
            {
                // Each name becomes Assets/Prefabs/AnimationClip/<action_folder_name>/<name>.anim,
                // in list order.
                m_anims.Add("Assets/Prefabs/AnimationClip/" + Model.action_folder_name + "/" + action[i] + ".anim");
            }
            return m_anims;
        }



        /// <summary>
        /// 是否是终身的
        /// </summary>
        public bool IsPermanent
        {
            get
            {
                // Derived from FashionStatus, so an unowned fashion is never permanent, whatever
                // its config says.
                return (FashionStatus == FashionStatus.HasBuyForeverCurrent || FashionStatus == FashionStatus.HasBuyForeverNoCurrent);
            }
        }

        public FashionStatus FashionStatus
        {
            get
            {

                // Ownership is keyed by FashionID in FashionManager's dictionary, not by this
                // instance.
                if (FashionManager.Instance.DictAllFashion.ContainsKey(FashionID))
                {
                    // Compared with ==, which FashionData does not overload, so only the same
                    // object as the hero's current fashion counts as worn, not another instance
                    // with the same id.
                    bool isCurrent = FashionManager.Instance.GetHeroCurrentFashion(HeroId) == this;
                    // EndTime 0 or the default -1 means owned forever; any positive value means a
                    // timed copy.
                    if (EndTime <= 0)
                    {
                        return isCurrent == false ? FashionStatus.HasBuyForeverNoCurrent : FashionStatus.HasBuyForeverCurrent;
                    }
                    else
                    {
                        return isCurrent == false ? FashionStatus.HasBuyWithTimeNoCurrent : FashionStatus.HasBuyWithTimeCurrent;
                    }
                }
                else
                {
                    // An unowned fashion reports only whether it is on sale.
                    return OpenSell ? FashionStatus.Sell : FashionStatus.NoSell;
                }
            }
        }

        /// <summary>
        /// 时装战斗力
        /// </summary>
        public int Power
        {
            get { return m_power; }
            set { m_power = value; }
        }

        public int Quality
        {
            // Values of 0 or below read as 1; for example, an unset quality of 0 reports 1.
            get { return m_quality > 0 ? m_quality : 1; }
            set { m_quality = value; }
        }


     
        public string FashionIcon { get; private set; }
        
        public FashionQuality FashionQuality { get; private set; }

        public int FashionID { get; private set; }
        
        public int HeroId { get; private set; }

        public int NameId { get; private set; }

        public string Name { get; private set; }

        public string FashionName { get; private set; }

        public ModelObj Model { get; private set; }

        public int FashionPoseEffect { get; private set; }
        
        public string FashionPoseCamera { get; private set; }

        public int[] FashionDoublePoseEffect { get; private set; }

        public int[] FashionDoubleSkillEffect { get; private set; }

        public int[] FashionUniqueSkillEffect { get; private set; }

        public string[] FashionUniqueSkillCamera { get; private set; }

        public int[] FashionUniqueSkillHitEffect { get; private set; }

        public int[] FashionMinSkillEffect { get; private set; }

        public float ModelRate { get; private set; }

        public string HeadIcon { get; private set; }

        public string Plan { get; private set; }

        public string BattleIcon { get; private set; }

        public string CardTexture { get; private set; }

        public float CardScale { get; private set; }

        public string CardDetailBg { get; private set; }

        public string DrawCardIcon { get; private set; }

        public string DrawCardName { get; private set; }

        public int[] HeroCultivatePos1 { get; private set; }

        public int[] HeroCultivatePos2 { get; private set; }

        public string SkillNameBopian { get; private set; }

        public string SetPainting { get; private set; }

        public int PoseSound { get; private set; }

        public int[] ExperienceItem { get; private set; }

        public int ForeverItem { get; private set; }

        public bool OpenSell { get; private set; }

        public string FashionDescribe { get; private set; }

        public int[] HeroFashionUniPosition { get; private set; }

        
        /// <summary>
        /// 主场景位移
        /// </summary>
        public float[] HeroMainPosition
        {
            get { 
                // Read from the config on each access rather than copied in SetData; without a
                // config it returns a new empty array.
                if(FashionObj != null)
                {
                return FashionObj.hero_main_position;
                }
                return new float[0];
            }
        }

        public int HeroNormalCv { get; private set; }

        public string HeroNormalCvAct { get; private set; }

        public int[] HeroSpecialCv { get; private set; }

        public string[] HeroSpecialCvAct { get; private set; }

        public string[] HeroMainSpecialCvAct { get; private set; }

        public int[] HeroMainCv { get; private set; }

        public int[] Interaction_sound_effects { get; private set; }
        /// <summary>
        /// 属性
        /// </summary>
        public Dictionary<AttributeType, double[]> Attributes
        {
            // Filled by FashionTools.GetAttrbutes from fashion_attribute;
            // FashionCommonUse.GetFashionAttrs reads slot 0 as a percentage and slot 1 as a flat
            // value.
            get { return m_attributes; }
            private set { m_attributes = value; }
        }
        
        public int PositionAmend { get; private set; }
        #endregion
        
        #region 字典
        /// <summary>
        /// Initialized empty so Attributes is never null, even when SetData found no config.
        /// </summary>
        private Dictionary<AttributeType, double[]> m_attributes = new Dictionary<AttributeType, double[]>();
        /// <summary>
        /// Kept after SetData because HeroMainPosition reads from it later; null when the id was
        /// unknown.
        /// </summary>
        private HeroFashionObj FashionObj;
        #endregion
    }
}
