using System;

// 해시 계산에서 제외할 속성
[AttributeUsage(AttributeTargets.Property)]
public class IgnoreHashAttribute : Attribute {
}
