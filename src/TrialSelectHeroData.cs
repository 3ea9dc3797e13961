/*
 * Plain data holder that pairs a HeroData with a CliHero message, plus a slot, selection type and
 * buff type.
 */
using game.common;
using game.data;
using MsgPb;
using UnityEngine;

public class TrialSelectHeroData
{
    public HeroData herodata;
    public CliHero cliHero;
    public int slot;
    public SelectHeroType selectType;
    public AttributeType buffType;
}
