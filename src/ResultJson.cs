/*
 * Data contracts that DataContractJsonSerializer fills from the downloaded results JSON.
 * ResultJson holds a summary and a list of BattleResult, and each BattleResult nests rank, match
 * and player objects down to gear and skills. Each DataMember name gives the JSON key, so property
 * names can differ from keys. Members absent from the JSON keep their defaults, and keys with no
 * matching member are ignored.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace resultDownloader
{

    [DataContract]
    public class ResultJson
    {
        /// <summary>
        /// Totals and averages from the summary key; counts are read as whole numbers, and rates
        /// and averages as doubles.
        /// </summary>
        [DataMember(Name = "summary")]
        public Summary Summary { get; set; }

        [DataMember(Name = "unique_id")]
        public string UniqueId { get; set; }

        /// <summary>
        /// The download command reads only this list, taking BattleNumber from each entry.
        /// </summary>
        [DataMember(Name = "results")]
        public List<BattleResult> Results { get; set; }
    }

    /// <summary>
    /// Inherits every BattleResult member, so a detail response is read with the same keys plus the
    /// two team member lists.
    /// </summary>
    [DataContract]
    public class DetailsBattleData : BattleResult
    {
        [DataMember(Name = "other_team_members")]
        public List<PlayerResult> OtherTeamMembers { get; set; }

        [DataMember(Name = "my_team_members")]
        public List<PlayerResult> MyTeamMembers { get; set; }
    }

    [DataContract]
    public class Summary
    {
        [DataMember(Name = "victory_rate")]
        public double VictoryRate { get; set; }

        [DataMember(Name = "defeat_count")]
        public int DefeatCount { get; set; }

        [DataMember(Name = "count")]
        public int Count { get; set; }

        [DataMember(Name = "victory_count")]
        public int VictoryCount { get; set; }

        [DataMember(Name = "special_count_average")]
        public double SpecialCountAverage { get; set; }

        [DataMember(Name = "assist_count_average")]
        public double AssistCountAverage { get; set; }

        [DataMember(Name = "kill_count_average")]
        public double KillCountAverage { get; set; }

        [DataMember(Name = "death_count_average")]
        public double DeathCountAverage { get; set; }
    }

    /// <summary>
    /// One entry of the results list. The plain int and bool members need a number or boolean in
    /// the JSON, while the nullable ones below also accept null and then stay unset.
    /// </summary>
    [DataContract]
    public class BattleResult
    {
        [DataMember(Name = "my_team_result")]
        public TeamResult MyTeamResult { get; set; }

        [DataMember(Name = "other_team_result")]
        public TeamResult OtherTeamResult { get; set; }

        [DataMember(Name = "weapon_paint_point")]
        public string WeaponPaintPoint { get; set; }

        [DataMember(Name = "my_team_count")]
        public int MyTeamCount { get; set; }

        [DataMember(Name = "other_team_count")]
        public int OtherTeamCount { get; set; }

        [DataMember(Name = "player_rank")]
        public int PlayerRank { get; set; }

        [DataMember(Name = "star_rank")]
        public int StarRank { get; set; }

        /// <summary>
        /// Used both as the URL suffix and as the file name for the detail download, so its text
        /// goes into a path unchanged.
        /// </summary>
        [DataMember(Name = "battle_number")]
        public string BattleNumber { get; set; }

        /// <summary>
        /// Read as a 32-bit int, so a value outside int range makes deserialization throw.
        /// </summary>
        [DataMember(Name = "start_time")]
        public int StartTime { get; set; }

        [DataMember(Name = "type")]
        public string BattleType { get; set; }

        [DataMember(Name = "elapsed_time")]
        public int ElapsedTime { get; set; }

        /// <summary>
        /// Rule, GameMode and Stage have no members, so these keys are accepted but their contents
        /// are discarded.
        /// </summary>
        [DataMember(Name = "rule")]
        public Rule GameRule { get; set; }

        [DataMember(Name = "game_mode")]
        public GameMode GameMode { get; set; }

        [DataMember(Name = "stage")]
        public Stage Stage { get; set; }

        [DataMember(Name = "udemae")]
        public Udemae PlayerUdemae { get; set; }

        [DataMember(Name = "tag_id")]
        public string TagId { get; set; }

        /// <summary>
        /// Nullable, so a null or absent value stays null instead of 0.
        /// </summary>
        [DataMember(Name = "max_league_point")]
        public double? MaxLeaguePoint { get; set; }

        [DataMember(Name = "league_point")]
        public double? LeaguePoint { get; set; }

        /// <summary>
        /// Unlike the neighbouring league points, these are plain ints and read as 0 when the key
        /// is missing.
        /// </summary>
        [DataMember(Name = "my_estimate_league_point")]
        public int MyEstimateLeaguePoint { get; set; }

        [DataMember(Name = "other_estimate_league_point")]
        public int OtherEstimateLeaguePoint { get; set; }

        [DataMember(Name = "x_power")]
        public double? XPower { get; set; }

        [DataMember(Name = "win_meter")]
        public double? WinMeter { get; set; }

        [DataMember(Name = "my_team_percentage")]
        public double? MyTeamPercentage { get; set; }

        [DataMember(Name = "other_team_percentage")]
        public double? OtherTeamPercentage { get; set; }

        [DataMember(Name = "estimate_x_power")]
        public int? EstimateXPower { get; set; }

        [DataMember(Name = "estimate_gachi_power")]
        public int? EstimateGachiPower { get; set; }

        /// <summary>
        /// The player's own line for the battle; DetailsBattleData adds the full team lists of the
        /// same type.
        /// </summary>
        [DataMember(Name = "player_result")]
        public PlayerResult PlayerResult { get; set; }
    }

    /// <summary>
    /// Rank details shared by BattleResult and Player; the numbers and the reached flag are kept as
    /// strings, while IsX is a bool.
    /// </summary>
    [DataContract]
    public class Udemae
    {
        [DataMember(Name = "s_plus_number")]
        public string SPlusNumber { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "number")]
        public string Number { get; set; }

        [DataMember(Name = "is_x")]
        public bool IsX { get; set; }

        [DataMember(Name = "is_number_reached")]
        public string IsNumberReached { get; set; }
    }

    /// <summary>
    /// Per-player counts for one battle; all are ints, so missing keys read as 0.
    /// </summary>
    [DataContract]
    public class PlayerResult
    {
        [DataMember(Name = "player")]
        public Player Player { get; set; }

        [DataMember(Name = "kill_count")]
        public int KillCount { get; set; }

        [DataMember(Name = "sort_score")]
        public int SortScore { get; set; }

        [DataMember(Name = "special_count")]
        public int SpecialCount { get; set; }

        [DataMember(Name = "game_paint_point")]
        public int GamePaintPoint { get; set; }

        [DataMember(Name = "assist_count")]
        public int AssistCount { get; set; }

        [DataMember(Name = "death_count")]
        public int DeathCount { get; set; }
    }

    [DataContract]
    public class PlayerType
    {
        [DataMember(Name = "species")]
        public string Species { get; set; }

        [DataMember(Name = "style")]
        public string Style { get; set; }
    }

    /// <summary>
    /// One main entry plus a list of sub entries for a gear slot. SkillDetail has no members, so
    /// only the number of subs survives.
    /// </summary>
    [DataContract]
    public class Skill
    {
        [DataMember(Name = "main")]
        public SkillDetail MainSkill { get; set; }

        [DataMember(Name = "subs")]
        public List<SkillDetail> SubSkills { get; set; }
    }

    /// <summary>
    /// Full player record used in PlayerResult: a weapon, plus head, clothes and shoes, each
    /// pairing a Gear with a Skill.
    /// </summary>
    [DataContract]
    public class Player
    {
        [DataMember(Name = "weapon")]
        public Weapon Weapon { get; set; }

        [DataMember(Name = "clothes")]
        public Gear Clothes { get; set; }

        [DataMember(Name = "shoes")]
        public Gear Shoes { get; set; }

        [DataMember(Name = "head")]
        public Gear Head { get; set; }

        [DataMember(Name = "clothes_skills")]
        public Skill ClothesSkills { get; set; }

        [DataMember(Name = "shoes_skills")]
        public Skill ShoesSkills { get; set; }

        [DataMember(Name = "head_skills")]
        public Skill HeadSkills { get; set; }

        [DataMember(Name = "player_type")]
        public PlayerType PlayerType { get; set; }

        [DataMember(Name = "nickname")]
        public string Nickname { get; set; }

        [DataMember(Name = "star_rank")]
        public int StarRank { get; set; }

        [DataMember(Name = "player_rank")]
        public int PlayerRank { get; set; }

        [DataMember(Name = "udemae")]
        public Udemae PlayerUdemae { get; set; }

        [DataMember(Name = "principal_id")]
        public string PrincipalId { get; set; }
    }

    /// <summary>
    /// Empty contracts like this one read any JSON object and keep nothing from it; adding
    /// DataMember properties here is how more of the response becomes available.
    /// </summary>
    [DataContract]
    public class TeamResult
    {
    }

    [DataContract]
    public class Rule
    {
    }

    [DataContract]
    public class GameMode
    {
    }

    [DataContract]
    public class Stage
    {
    }

    [DataContract]
    public class Weapon
    {
    }

    /// <summary>
    /// Shared by the head, clothes and shoes members of Player.
    /// </summary>
    [DataContract]
    public class Gear
    {
    }

    /// <summary>
    /// Used both for a Skill's main entry and for each item of its subs list.
    /// </summary>
    [DataContract]
    public class SkillDetail
    {
    }
}
