/*
 * Saves game_center's settings and stage progress to PlayerPrefs and restores them. Each save
 * method copies static game_center fields into a fresh Game and appends it to the shared
 * savedGames list. It then serializes the whole list with BinaryFormatter, Base64-encodes the
 * bytes and stores the result under its own key. Each load method decodes its key back into
 * savedGames through save_binder, then copies fields from every entry back into game_center.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class in_game_save_load : MonoBehaviour
{
    /// <summary>
    /// Shared by all four methods and never cleared here. A load replaces it wholesale, while every
    /// save appends one entry, so two stage saves in a row store a two-element list.
    /// </summary>
    public static List<Game> savedGames = new List<Game>();

    //ゲーム保存
    private void menu_saving()
    {
        // Makes Mono's serializer work by reflection instead of generated code; it has to be set
        // before the BinaryFormatter runs.
        Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
        Debug.Log("setenvironment_ok");
        Debug.Log("menu_saving");
        // A new instance each time, so Game fields not copied below keep their defaults in this
        // entry.
        Game.current = new Game();

        //変数保存
        Game.current.auto_login_save = game_center.auto_login;
        Game.current.option_save = game_center.option;
    
        Debug.Log("gamecurrent_save_fineshed");
        Debug.Log("start_playerprefs_setstring");
        savedGames.Add(Game.current);
        Debug.Log("add_games_ok");
    
        //バイナリ形式に変換
        MemoryStream stream = new MemoryStream();
        Debug.Log("memory_ok");
        BinaryFormatter bf = new BinaryFormatter();
        Debug.Log("binary_ok");
        // Serializes the entire list, so the stored string holds every Game in savedGames,
        // including entries added by stage_saving.
        bf.Serialize(stream, savedGames);
        Debug.Log("serialize_ok");
        // PlayerPrefs stores only strings, ints and floats, so the bytes go through Base64.
        string data = Convert.ToBase64String(stream.ToArray());
        Debug.Log("tobase64string_ok");
        PlayerPrefs.SetString("menu_save", data);
        Debug.Log("playerprefs_setstring_fineshed");
    }
    
    //ゲーム読み込み
    private void menu_loading()
    {
        //バイナリ読み込み
        string data = PlayerPrefs.GetString("menu_save");
        // A missing key yields an empty string, so nothing is decoded and the loop below works on
        // whatever savedGames already holds in memory.
        if (!string.IsNullOrEmpty(data))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // Set before Deserialize so every type named in the stream passes through save_binder;
            // a rejected type makes Deserialize throw, and nothing here catches it.
            bf.Binder = new save_binder();
            MemoryStream stream = new MemoryStream(Convert.FromBase64String(data));
            savedGames = (List<Game>)bf.Deserialize(stream);
            Debug.Log("load_success");
        }
            
        //変数を再代入
        foreach (Game save in savedGames)
        {
            // Entries are applied in list order, so the last Game's values win; an empty list
            // leaves game_center unchanged.
            game_center.auto_login = save.auto_login_save;
            game_center.option = save.option_save;
        }
    }
    
    
    //ステージでの変数を保存する関数
    private void stage_saving()
    {
        Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
        Debug.Log("setenvironment_ok");
        Debug.Log("stage_saving");
        // Same sequence as menu_saving but for stage state; the menu fields of this entry stay at
        // their defaults.
        Game.current = new Game();

        //変数保存
        Game.current.player_position_x_save = game_center.player_position_x;
        Game.current.player_position_y_save = game_center.player_position_y;
        Game.current.time_count_save = game_center.time_count;
        Game.current.fullHP_save = game_center.fullHP;
        
        Game.current.increase_hp_limit_01_save = game_center.increase_hp_limit_01;
        Game.current.increase_hp_limit_02_save = game_center.increase_hp_limit_02;
        Game.current.increase_hp_limit_03_save = game_center.increase_hp_limit_03;
        Game.current.increase_hp_limit_04_save = game_center.increase_hp_limit_04;
        Game.current.increase_hp_limit_05_save = game_center.increase_hp_limit_05;
        Game.current.increase_hp_limit_06_save = game_center.increase_hp_limit_06;
        Game.current.increase_hp_limit_07_save = game_center.increase_hp_limit_07;
        Game.current.increase_hp_limit_08_save = game_center.increase_hp_limit_08;
        Game.current.increase_hp_limit_09_save = game_center.increase_hp_limit_09;
        Game.current.increase_hp_limit_10_save = game_center.increase_hp_limit_10;
        Game.current.increase_hp_limit_11_save = game_center.increase_hp_limit_11;
        Game.current.increase_hp_limit_12_save = game_center.increase_hp_limit_12;
        
        Game.current.door_control_key_isOpen_save = game_center.door_control_key_isOpen;
        Game.current.stair_control_key_black_save = game_center.stair_control_key_black;
        Game.current.stair_control_key_white_save = game_center.stair_control_key_white;
        
        Game.current.light_control_key_01_isUse_save = game_center.light_control_key_01_isUse;
        Game.current.box_01_save = game_center.box_01;
        Game.current.box_02_save = game_center.box_02;
        
        Game.current.self_destroy_save = game_center.self_destroy;
        Game.current.leaderboard_clear_save = game_center.leaderboard_clear;
        Game.current.stage_zone_save = game_center.stage_zone;
            
        Debug.Log("gamecurrent_save_fineshed");
        Debug.Log("start_playerprefs_setstring");
        Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
        Debug.Log("setenvironment_ok");
        savedGames.Add(Game.current);
        Debug.Log("add_games_ok");
    
        //バイナリ形式に変換
        MemoryStream stream = new MemoryStream();
        Debug.Log("memory_ok");
        BinaryFormatter bf = new BinaryFormatter();
        Debug.Log("binary_ok");
        bf.Serialize(stream, savedGames);
        Debug.Log("serialize_ok");
        string data = Convert.ToBase64String(stream.ToArray());
        Debug.Log("tobase64string_ok");
        // A separate key from the menu save, though the list written is the same shared
        // savedGames.
        PlayerPrefs.SetString("stage_save", data);
        Debug.Log("playerprefs_setstring_fineshed");
    }
    
    //ステージで変数代入
    private void stage_loading()
    {
        string data = PlayerPrefs.GetString("stage_save");
        if (!string.IsNullOrEmpty(data))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new save_binder();
            MemoryStream stream = new MemoryStream(Convert.FromBase64String(data));
            // Replaces savedGames entirely, discarding entries added in memory since the last
            // load.
            savedGames = (List<Game>)bf.Deserialize(stream);
            Debug.Log("load_success");
        }
            
        //変数を再代入
        foreach (Game save in savedGames)
        {
            // The last entry wins here too; if it came from menu_saving, its default stage fields
            // overwrite position, HP and the rest.
            game_center.player_position_x = save.player_position_x_save;
            game_center.player_position_y = save.player_position_y_save;
            game_center.time_count = save.time_count_save;
            game_center.fullHP = save.fullHP_save;
            
            game_center.increase_hp_limit_01 = save.increase_hp_limit_01_save;
            game_center.increase_hp_limit_02 = save.increase_hp_limit_02_save;
            game_center.increase_hp_limit_03 = save.increase_hp_limit_03_save;
            game_center.increase_hp_limit_04 = save.increase_hp_limit_04_save;
            game_center.increase_hp_limit_05 = save.increase_hp_limit_05_save;
            game_center.increase_hp_limit_06 = save.increase_hp_limit_06_save;
            game_center.increase_hp_limit_07 = save.increase_hp_limit_07_save;
            game_center.increase_hp_limit_08 = save.increase_hp_limit_08_save;
            game_center.increase_hp_limit_09 = save.increase_hp_limit_09_save;
            game_center.increase_hp_limit_10 = save.increase_hp_limit_10_save;
            game_center.increase_hp_limit_11 = save.increase_hp_limit_11_save;
            game_center.increase_hp_limit_12 = save.increase_hp_limit_12_save;
            
            game_center.door_control_key_isOpen = save.door_control_key_isOpen_save;
            game_center.stair_control_key_black = save.stair_control_key_black_save;
            game_center.stair_control_key_white = save.stair_control_key_white_save;
            
            game_center.light_control_key_01_isUse = save.light_control_key_01_isUse_save;
            game_center.box_01 = save.box_01_save;
            game_center.box_02 = save.box_02_save;
            
            game_center.self_destroy = save.self_destroy_save;
            game_center.leaderboard_clear = save.leaderboard_clear_save;
            game_center.stage_zone = save.stage_zone_save;
        }
    }

    //保存データの型（List<Game>とGame）だけを読み込み、ほかの型は作らずに止める
    private class save_binder : SerializationBinder
    {
        /// <summary>
        /// Resolves the assembly-qualified name from the stream and accepts only List&lt;Game&gt;,
        /// the Game[] array that backs it, and Game. Anything else throws SerializationException,
        /// including a name that Type.GetType cannot resolve, since it returns null.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == typeof(List<Game>) || type == typeof(Game[]) || type == typeof(Game)) return type;
            throw new SerializationException("not a save type: " + typeName);
        }
    }
}
