/*
 * Small lobby helpers: an end-time tracker, a forbidden-word filter loaded from a data table, a
 * big-endian byte reader, a real-time wait coroutine and a battle-value sum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

// 보낸 시간 + 남은 초 로 끝나는 시간을 계산한다
public class EndTimeUtil
{
    /// <summary>
    /// MinValue makes IsOverEndTime return true until SetLeftSecond runs.
    /// </summary>
    private DateTime EndTime = DateTime.MinValue;

    public void SetLeftSecond(DateTime startTime, int leftSecond)
    {
        EndTime = startTime.AddSeconds(leftSecond);
    }

    public bool IsOverEndTime()
    {
        return DateTime.Now >= EndTime;
    }
}

// 금지어 검사
public class ForbidName
{
    private List<string> ForbidWords = new List<string>();

    public void Init()
    {
        ForbidWords.Clear();
        foreach (DBC_Forbidden_List data in DBC_Forbidden_List.Select())
        {
            // Empty entries are skipped because IndexOf with an empty word returns 0 and would
            // flag every name.
            if (string.IsNullOrEmpty(data.FoName) == false)
                ForbidWords.Add(data.FoName);
        }
    }

    public bool IsForbid(string name)
    {
        if (string.IsNullOrEmpty(name))
            return false;

        foreach (string word in ForbidWords)
        {
            if (name.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
        }
        return false;
    }
}

// big-endian 바이트 읽기 (readUTF: 2바이트 길이 + UTF-8)
public class ByteArray
{
    private byte[] Buffer;
    private int Position = 0;

    public ByteArray(byte[] bytes)
    {
        Buffer = bytes;
    }

    private long ReadBytes(int count)
    {
        long value = 0;
        for (int i = 0; i < count; i++)
            value = (value << 8) | Buffer[Position++];
        return value;
    }

    public int readInt()
    {
        // The cast keeps the low 32 bits, so FF FF FF FE becomes -2.
        return (int)ReadBytes(4);
    }

    public long readLong()
    {
        return ReadBytes(8);
    }

    public string readUTF()
    {
        // The 2-byte prefix counts UTF-8 bytes, not characters, and Position moves past exactly
        // that many.
        int length = (int)ReadBytes(2);
        string text = Encoding.UTF8.GetString(Buffer, Position, length);
        Position += length;
        return text;
    }
}

public static class CoroutineUtil
{
    // Time.timeScale 과 상관없이 기다린다
    public static IEnumerator WaitForRealSeconds(float time)
    {
        // A zero or negative time ends without yielding a single frame.
        float end = Time.realtimeSinceStartup + time;
        while (Time.realtimeSinceStartup < end)
        {
            yield return null;
        }
    }
}

// 전투력 = 캐릭터 + 펫 + 무기
public class UIBattleValue
{
    public int getBattleValue(DBC_Attribute_Char character, DBC_Attribute_Pet pet, DBC_Attribute_Weapon weapon)
    {
        int value = 0;
        // A null part adds nothing, so any of the three may be absent.
        if (character != null) value += character.Fighting;
        if (pet != null) value += pet.Fighting;
        if (weapon != null) value += weapon.Fighting;
        return value;
    }
}

public class UIScore
{
}
