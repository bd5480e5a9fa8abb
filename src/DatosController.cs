/*
 * A MonoBehaviour that holds the player's saved data and the game's general data, and routes every
 * level, hero, rune, token, coin, gem and mission request to one of them. The first instance to
 * run Awake fills the static reference and loads the saved user data, or creates it if none is
 * found. It sets the control type to 2, counts a new session, and builds the mission manager,
 * analytics and purchase objects. Start then gives the player a special mission. Almost every
 * other method forwards to _datosDeUsuario or _datosGenerales, so they rely on Awake having run
 * first.
 */
using UnityEngine;
using System.Collections.Generic;

public class DatosController : MonoBehaviour {

		/// <summary>
		/// Static access point, assigned only by the first instance whose Awake finds it null.
		/// </summary>
		public static DatosController _instanceRef = null;

		//CLASS
		public DatosDeUsuario _datosDeUsuario;
		public DatosGenerales _datosGenerales;
		public MisionManager _misionManager;
		public AnaliticsController _analiticasController;
		public ComprasIAP _comprasIAP;

		void Awake()
		{
			// A later instance skips all setup, and the static reference keeps pointing at the
			// first one.
			if(_instanceRef == null)
			{				
				_instanceRef = this;
						
				_datosGenerales = DatosGenerales.GetInstanceCustom ();

				// A null result means nothing could be loaded from the save file, so the else
				// branch creates the user data instead.
				DatosDeUsuario data = LoadDatosDeUsuario ();

				if (data != null) 
				{
					_datosDeUsuario = data;
					// The loaded object also becomes DatosDeUsuario._instance, so code using that
					// static works on the same data as this controller.
					DatosDeUsuario._instance = _datosDeUsuario;
					// Both branches force control type 2, which makes GetRutaHeroePrefab build its
					// path under Prefabs/HeroesCharacter.
					DatosDeUsuario._instance._tipoDeControl = 2;
				} else {
					_datosDeUsuario = DatosDeUsuario.GetInstanceCustom ();
					_datosDeUsuario._tipoDeControl = 2;
				}

				// Increased once each time the first instance wakes up, for loaded and new data
				// alike.
				_datosDeUsuario.NumeroDeSesiones++;

				_misionManager = MisionManager.GetInstanceCustom ();

				_analiticasController = new AnaliticsController ();
				_comprasIAP = new ComprasIAP();
			}
		}

		// Use this for initialization		
		void Start () {	
			// Start runs after Awake, so the user data and the mission manager are already
			// assigned here.
			IniciarMisionEspecial ();
		}

		/// <summary>
		/// Debug filler for the inventory: references 1–5 and 21–120 get 500 each, 500–504 and 506
		/// get 200, and 600–604 get 8. Each item goes through AddItemsAlInventarioYCantidad, so an
		/// item that is not a Runa, TokenHeroe or Pocion is silently skipped.
		/// </summary>
		private void PoPularItemsEnDatosDeUsuarioDebugueo()
		{
			for (int i = 1; i <= 5; i++)
			{
				Item item = _datosGenerales.GetCopiaDeItemDeDiccionario (i);

				AddItemsAlInventarioYCantidad (item, 500);
			}

			for (int i = 21; i <= 120; i++)
			{
				Item item = _datosGenerales.GetCopiaDeItemDeDiccionario (i);

				AddItemsAlInventarioYCantidad (item, 500);
			}

			Item item500 = _datosGenerales.GetCopiaDeItemDeDiccionario (500);
			AddItemsAlInventarioYCantidad (item500, 200);
			Item item501 = _datosGenerales.GetCopiaDeItemDeDiccionario (501);
			AddItemsAlInventarioYCantidad (item501, 200);
			Item item502 = _datosGenerales.GetCopiaDeItemDeDiccionario (502);
			AddItemsAlInventarioYCantidad (item502, 200);
			Item item503 = _datosGenerales.GetCopiaDeItemDeDiccionario (503);
			AddItemsAlInventarioYCantidad (item503, 200);
			Item item504 = _datosGenerales.GetCopiaDeItemDeDiccionario (504);
			AddItemsAlInventarioYCantidad (item504, 200);
			Item item506 = _datosGenerales.GetCopiaDeItemDeDiccionario (506);
			AddItemsAlInventarioYCantidad (item506, 200);

			Item item600 = _datosGenerales.GetCopiaDeItemDeDiccionario (600);
			AddItemsAlInventarioYCantidad (item600, 8);
			Item item601 = _datosGenerales.GetCopiaDeItemDeDiccionario (601);
			AddItemsAlInventarioYCantidad (item601, 8);
			Item item602 = _datosGenerales.GetCopiaDeItemDeDiccionario (602);
			AddItemsAlInventarioYCantidad (item602, 8);
			Item item603 = _datosGenerales.GetCopiaDeItemDeDiccionario (603);
			AddItemsAlInventarioYCantidad (item603, 8);
			Item item604 = _datosGenerales.GetCopiaDeItemDeDiccionario (604);
			AddItemsAlInventarioYCantidad (item604, 8);
		}

		public void PopularMisionesDebugueo()
		{
			// Three separate calls, so three missions are added to the ones already in progress.
			_datosDeUsuario.AddMisionEnCurso(_misionManager.GetMisionAleatoria ());
			_datosDeUsuario.AddMisionEnCurso(_misionManager.GetMisionAleatoria ());
			_datosDeUsuario.AddMisionEnCurso (_misionManager.GetMisionAleatoria ());
		}

		//LISTA DE MISIONES
		public void IniciarMisionEspecial()
		{
			// A special mission is only assigned while none is in progress, so running Start again
			// does not replace the current one.
			if (_datosDeUsuario._misionEnCursoEspecial == null) {
				_datosDeUsuario.AddMisionEnCursoEspecial(_misionManager.GetMisionEspecial ());
			}
		}			

		//FIN

		//Nivel		
		public List<Nivel> GetNiveles()
		{
			return _datosDeUsuario.Niveles;
		}

		//Devuelve el nivel con el nombre recibido por parametro
		public Nivel GetNivel(string name)
		{
			return _datosDeUsuario.GetNivel (name);
		}

		//Devuelve true or false sobre si el nivel esta desbloqueado o no
		public bool ComprobarNivelDesbloqueado(string name)
		{
			return _datosDeUsuario.ComprobarNivelDesbloqueado (name);
		}

		//Tiene que recibir un bool terminado, que es los mismo que resultado y un bool cofreUnicoCogido y un bool todosEnemigos
		public void AddEstrellasANivel (string name, bool terminado, bool cofreUnicoCogido, bool todosEnemigos)
		{
			_datosDeUsuario.AddEstrellasANivel (name, terminado, cofreUnicoCogido, todosEnemigos);
		}

		//si has pasado los enemigos o resultado es true, llamara a esta funcion con el nombre del nivel anterior para que desbloquee el siguiente
		public void DesbloquearSiguienteNivel (string nivelAnterior)
		{
			_datosDeUsuario.DesbloquearSiguienteNivel (nivelAnterior);
		}

		public int UltimoNivelDesbloqueado()
		{
			// Returned as stored in the user data, with no calculation here.
			return _datosDeUsuario.UltimoNivelDesbloqueado;
		}
		//FIN


		//Personaje

		public string HeroeAJugar
		{
			get{ return _datosDeUsuario._heroeAJugar; } 
			// Changing the hero also rebuilds the menu's player model, but only when a PanelMain
			// instance exists.
			set{ 
				_datosDeUsuario._heroeAJugar = value; 

				if (PanelMain._instanceRef != null) {
					PanelMain._instanceRef.InstanciarPlayerMain();
				}
			}
		}
		public List<HeroeParametros> TodosLosHeroesDesbloqueados()
		{
			return _datosDeUsuario.TodosLosHeroesDesbloqueados();
		}

		public List<HeroeParametros> TodosLosHeroes()
		{
			return _datosDeUsuario.Heroes;
		}

		public string GetRutaHeroePrefab()
		{
			// The hero's ascension value becomes a folder in the path. For example, hero "X" with
			// ascension 1 and control type 2 gives "Prefabs/HeroesCharacter/X/1/Player". Any
			// control type other than 1 or 2 returns an empty string.
			HeroeParametros par = GetParametroDeHeroe (_datosDeUsuario._heroeAJugar);
			string ruta = string.Empty;

			if (_datosDeUsuario._tipoDeControl == 1) 
			{
				ruta = "Prefabs/Heroes/" + _datosDeUsuario._heroeAJugar + "/" + par._ascension + "/Player";
			} else if (_datosDeUsuario._tipoDeControl == 2) 
			{
				ruta = "Prefabs/HeroesCharacter/" + _datosDeUsuario._heroeAJugar + "/" + par._ascension + "/Player";
			}

			return ruta;
		}

		public string GetRutaHeroeMainPrefab()
		{
			HeroeParametros par = GetParametroDeHeroe (_datosDeUsuario._heroeAJugar);
			// The menu prefab path does not depend on the control type, unlike GetRutaHeroePrefab.
			string ruta = "Prefabs/HeroesMenu/" + _datosDeUsuario._heroeAJugar + "/" + par._ascension + "/Player";

			return ruta;
		}

		public bool HeroeDesbloqueado(string nombreHeroe)
		{
			return _datosDeUsuario.HeroeDesbloqueado (nombreHeroe);
		}
		//Parametros Heroe
		public HeroeParametros GetParametroDeHeroe()
		{
			// Uses whichever hero is currently chosen to play.
			return _datosDeUsuario.GetParametroDeHeroe (_datosDeUsuario._heroeAJugar);
		}

		public  HeroeParametros GetParametroDeHeroe(string heroe)
		{
			return _datosDeUsuario.GetParametroDeHeroe(heroe);
		}
	
		//FIN

		//Game Controller
		public void SaveDatosDeUsuario()
		{
			_datosDeUsuario.Guardado ();
		}

		private DatosDeUsuario LoadDatosDeUsuario()
		{
			// Always reads the same fixed file name; the result decides the branch taken in Awake.
			return SaveLoad.LoadV2 ("664582145ss.json");
		}
		//FIN

		/// //RUNAS/////

		public bool ComprobarSiHayRunaParaElSlot(Constantes.TIPO_ELEMENTO tipoRuna)
		{
			bool resultado = false;

			// A linear scan that stops at the first rune of the requested element with a positive
			// quantity. It returns false for an empty rune list, or when every matching rune has a
			// quantity of 0 or less.
			foreach(Runa run in _datosDeUsuario.Inventario.GetListaRunas())
			{
				if(run._tipoDeRuna == tipoRuna)
				{
					if(run._cantidadEnInventario > 0)
					{
						resultado = true;
						break;
					}
				}

			}

			return resultado;

		}

		//Devuelve una lista de las runas 
		public List<Runa> GetRunasCoincidentesConInventario(Constantes.TIPO_ELEMENTO tipoRuna, int nivelRunaAceptable)
		{
			return _datosDeUsuario.GetRunasCoincidentesCon (tipoRuna, nivelRunaAceptable);
		}


		//Borrar la runa del inventario
		public void BorrarRunaDeInventario(Runa runa,int cantidad)
		{
			_datosDeUsuario.BorrarRunaDeInventario (runa, cantidad);
		}

		//Añadir la runa a la lista de runas que se pueden equipar
		public void AddRunaDeInventarioYCantidad(Runa runa,int cantidad)
		{
			_datosDeUsuario.AddRunaDeInventarioYCantidad (runa, cantidad);
		}

		//Get runaCopiada de DatosGenerales de acuerdo como referencia del item 105 por ejemplo
		public Runa GetCopiaDeRuna(int referencia)
		{
			// Returns a copy from the general data, so callers can change it without touching the
			// shared definition.
			return _datosGenerales.GetCopiaDeRunaDeDiccionario (referencia);
		}

		public Pocion GetCopiaDePocion(int referencia)
		{
			return _datosGenerales.GetCopiaDePocion (referencia);
		}



		//get todas las runas de DatosGenerales;
		public List<Runa> GetRunasDeDatosGenerales()
		{
			return _datosGenerales.RunasTotales;
		}

		//FIN


		////TOKENS///

		public void AddTokenDeInventario(TokenHeroe token)
		{
			_datosDeUsuario.AddTokenDeInventario (token);
		}

		public void AddTokenDeInventarioYCantidad(TokenHeroe token,int cantidad)
		{
			_datosDeUsuario.AddTokenDeInventarioYCantidad (token, cantidad);
		}

		public int GetTokensDeInventario(Constantes.TIPO_HEROE heroe)
		{
			return _datosDeUsuario.GetTokensDeInventario (heroe);
		}

		public void BorrarTokenDeInventarioPorCantidad(TokenHeroe heroe,int cantidad)
		{
			_datosDeUsuario.BorrarTokenDeInventarioPorCantidad (heroe, cantidad);
		}

		public TokenHeroe GettokenDatosGenerales(Constantes.TIPO_HEROE heroe)
		{
			return _datosGenerales.GetTokensCoincidentesConTipoDeHeroe (heroe);
		}

		//FIN

		/////COINS///////

		public void SumarCoinsACoinsInventario(int coins)
		{
			// No upper limit is checked here.
			_datosDeUsuario.Coins += coins;
		}

		public void RestarCoinsACoinsInventario(int coins)
		{
			// Clamped at zero. For example, 30 coins minus 50 gives -20, which is stored as 0. A
			// negative argument increases the total.
			int nuevoTotal = _datosDeUsuario.Coins - coins;
			if (nuevoTotal < 0) {
				nuevoTotal = 0;
			}
			_datosDeUsuario.Coins = nuevoTotal;
		}

		public int GetCoinsInventatio()
		{
			return _datosDeUsuario.Coins;
		}
		//FIN

		//GEMAS//
		public void SumarGemasAInventario(int gemas)
		{
			_datosDeUsuario.Gemas += gemas;
		}

		public void RestarGemasAInventario(int gemas)
		{
			// Same clamping as for coins: 10 gems minus 15 leaves 0.
			int nuevoTotal = _datosDeUsuario.Gemas - gemas;
			if (nuevoTotal < 0) {
				nuevoTotal = 0;
			}
			_datosDeUsuario.Gemas = nuevoTotal;
		}

		public int GetGemasInventatio()
		{
			return _datosDeUsuario.Gemas;
		}

		//FIN

		public void AddListaDeItemsAlInventario(List<Item> items)
		{
			// An empty list does nothing, and each item adds exactly one unit. Runes and tokens
			// are copied first, so the inventory does not share objects with the list. Potions are
			// added as the same object, and any other Item type is ignored.
			if (items.Count > 0) {
				foreach (Item item in items) {

					if (item is Runa) {
						Runa oldRun = (Runa)item;
						Runa nuevaRuna = oldRun.Copia ();

						AddRunaDeInventarioYCantidad (nuevaRuna, 1);

					} else if (item is TokenHeroe) {
						TokenHeroe oldToken = (TokenHeroe)item;
						TokenHeroe nuevaToken = oldToken.Copia ();

						// Tokens go through the overload without a quantity, unlike runes and
						// potions, which pass 1.
						AddTokenDeInventario (nuevaToken);
					} else if (item is Pocion) {					
						Pocion nuevaPocion = (Pocion)item;

						_datosDeUsuario.Inventario.AddPocionYCantidad (nuevaPocion,1);
					}
				}       			
			}
		}

		public void AddItemsAlInventarioYCantidad(Item items,int cantidad)
		{
			// Same type dispatch as AddListaDeItemsAlInventario, but with the given quantity.
			// Runes and tokens are copied, and potions are added as the same object.
			if (items is Runa) {
				Runa oldRun = (Runa)items;
				Runa nuevaRuna = oldRun.Copia ();

				AddRunaDeInventarioYCantidad (nuevaRuna, cantidad);

			} else if (items is TokenHeroe) {
				TokenHeroe oldToken = (TokenHeroe)items;
				TokenHeroe nuevaToken = oldToken.Copia ();

				AddTokenDeInventarioYCantidad (nuevaToken, cantidad);
			} else if (items is Pocion) {					
				Pocion nuevaPocion = (Pocion)items;

				_datosDeUsuario.Inventario.AddPocionYCantidad (nuevaPocion, cantidad);
			}
		}


		//EXPERIENCIA Y SUBIR DE NIVEL HEROE

		//Calcula el nivel del mago en acuerdo a la experiencia y devuelve las vueltas en menus y la experiencia total de esas vueltas
		public IntAndFloat ActualizarNivelHeroe(int experiencia, string nombreHeroe)
		{
			//Calcula las vueltas y la experiencia que los coge lvlparametros					

			return _datosDeUsuario.GetParVueltasExperienciaParaPanelHeroe(experiencia,nombreHeroe);
		}

		public float GetPorcentajeExperienciaActual(string nombreHeroe)
		{
			// The hero is looked up by name in the user data.
			return _datosDeUsuario.GetPorcentajeExperienciaActual (nombreHeroe);
		}

		//END

		public string GetNombreSpriteDeReferencia(int referencia)
		{
			// Maps a reference to a sprite name. Each if tests a different value, so at most one
			// matches. For example, 753 gives "softCoinPack2" and 855 gives "hardCoinPack4". Any
			// unlisted reference, including 600 or 601, returns an empty string.
			string resultado = string.Empty;

			if (referencia == 700) {
				resultado = "softCoin";
			} 
			if(referencia == 751){
				resultado = "softCoinPack0";
			}
			if(referencia == 752){
				resultado = "softCoinPack1";
			}
			if(referencia == 753){
				resultado = "softCoinPack2";
			}
			if(referencia == 754){
				resultado = "softCoinPack3";
			}
			if(referencia == 755){
				resultado = "softCoinPack4";
			}
			if(referencia == 756){
				resultado = "softCoinPack5";
			}


			if (referencia == 800) {
				resultado = "hardCoin";
			}
			if(referencia == 851){
				resultado = "hardCoinPack0";
			}
			if(referencia == 852){
				resultado = "hardCoinPack1";
			}
			if(referencia == 853){
				resultado = "hardCoinPack2";
			}
			if(referencia == 854){
				resultado = "hardCoinPack3";
			}
			if(referencia == 855){
				resultado = "hardCoinPack4";
			}
			if(referencia == 856){
				resultado = "hardCoinPack5";
			}

			if (referencia == 602) {
				resultado = "tienda_tomo_menor";
			} 
			if (referencia == 603) {
				resultado = "tienda_tomo_superior";
			} 
			if (referencia == 604) {
				resultado = "tienda_tomo_magnifico";
			} 

			return resultado;
		}
}
