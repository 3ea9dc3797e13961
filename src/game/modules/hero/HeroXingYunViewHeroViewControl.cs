/*
 * A hero-view controller subclass that adds nothing beyond its base and an empty constructor.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.tools;
using game.modules;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.hero
{
	public class HeroXingYunViewHeroViewControl : HeroXingYunViewControl
	{
		public HeroXingYunViewHeroViewControl() {
		}
	}
}
