namespace TalvoLin
{
	/// <summary>
	/// Trying is 1 and Mapped 2, despite declaration order.
	/// </summary>
	public enum PortMappingStatus
	{
		/// <summary>NAT ルータに対する未マップ状態です。</summary>
		Unmapped = 0,

		/// <summary>NAT ルータに対して既にマップ済みです。</summary>
		Mapped = 2,

		/// <summary>NAT ルータに対してマップを試行中です。</summary>
		Trying = 1,
	}

	/// <summary>
	/// Both (3) equals UDP | TCP.
	/// </summary>
	public enum PortMappingTransportProtocol
	{
		/// <summary>UDP</summary>
		UDP = 1,

		/// <summary>TCP</summary>
		TCP = 2,

		/// <summary>UDP and TCP</summary>
		Both = 3,
	}
}
