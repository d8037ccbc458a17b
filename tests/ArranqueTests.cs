/*
 * Boots the player scene without a HUD licence and, after three frames, checks the list sizes in
 * the written settings file, that the menu music is playing, and that the Flash movie exists but
 * was never created.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

public class ArranqueTests : Juego
{
	[Fact]
	public void ElArranqueEscribeLosAjustesTocaElMenuYNoCargaElHudSinLicencia()
	{
		Arranca();
		Frames(3);

		XmlDocument doc = new XmlDocument();
		doc.Load(Archivo);
		Assert.Equal(5, doc.SelectNodes("/PlayerSettings/Scenes/Scene").Count);
		Assert.Equal(5, doc.SelectNodes("/PlayerSettings/Skins/Skin").Count);
		Assert.Equal(10, doc.SelectNodes("/PlayerSettings/Backgrounds/Background").Count);
		Assert.True(Jugador.audio.isPlaying);
		Assert.Equal("menu", Jugador.audio.clip.name);
		Assert.NotNull(UI_SFcamera.FlashMovie);
		Assert.False(UI_SFcamera.FlashMovie.isCreated);
		Assert.True(Jugador.Menu);
	}
}
