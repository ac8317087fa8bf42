using System;
using System.Collections.Generic;
using UnityEngine;
using warprotocol;
using XTool;

public class UIHeroPartyData
{
    public int ID { get; set; }         //  Hero Id
    public int IconId { get; set; }     //  Hero Icon Id
    public int HeroModelID { get; set; }//  HeroModel Id
    public int SoldierModelID { get; set; }//  Soldier Id
    public string Name { get; set; }    //  Hero Name
    public int Type { get; set; }       //  Hero Type
    public int CityIndex { get; set; }  //  Hero Citytype
    public bool IsDefined { get; set; } //  Is Staitoned 是否驻防(校场和要塞不用)

    public int Position { get; set; }   //  Fight position(1-6)
    public int Battle { get; set; }     //  Hero Battle
    public int Qulity { get; set; }     //  Hero Qulity  Enum QualityColor
    public int Lv { get; set; }         //  Hero lv 
    public int JobLv { get; set; }      //  Hero Job Lv
    public int StarLv { get; set; }     //  Hero Star Lv
    public int SoldierId { get; set; }  //  Hero Soldier Type Id
    public int SoldierNum { get; set; } // Hero Soldier Num
    public bool isAdd { get; set; }
    public Transform parent { get; set; }
    public int HP { get; set; }
    public float Defense { get; set; }
    public float Intelligence { get; set; }
    public float Attack { get; set; }
    public int ConvertNum { get; set; }
	public List<warprotocol.OneHeroSkill> heroskill;
    public override string ToString()
    {
        string str = string.Format(" Hero List Name:{0} ,ID:{1}, Lv:{2}, Battle:{3}, pos:{4},Qulity:{5},SoldierModelID:{6},SoldierTypeId:{7},StarLv:{8},JobLv:{9},ConvertNum:{10}",
            this.Name, this.ID, this.Lv, this.Battle, this.Position,this.Qulity,this.SoldierModelID,this.SoldierId,this.StarLv,this.JobLv,this.ConvertNum);
        return str;
    }
}

public class UITodayHeroData
{
    public int ID { get; set; }
    public bool IsAdd { get; set; }
}
