/*
 * Holds every piece of on-screen text in Spanish and English and exposes the chosen language
 * through plain static string fields. Each array_ table holds exactly two entries, Spanish at
 * index 0 and English at index 1, and each unprefixed field with the same name holds one entry of
 * that table. When the type initializes, every unprefixed field is set from index 0, so until
 * EstablecerIdioma runs the game reads Spanish. EstablecerIdioma sets indice_idioma from the
 * device's system language and then rewrites every unprefixed field from its table. It must
 * therefore run before any screen reads a string it wants shown in English.
 */
using UnityEngine;

/// <summary>
/// Every member below is static, including indice_idioma, which stays at its default of 0 until
/// EstablecerIdioma assigns it. Callers reach the text through the class name, and nothing depends
/// on an instance of this component existing in a scene.
/// </summary>
[System.Serializable]
public class TextoJuego : MonoBehaviour {
    
    // 0 - Español
	// 1 - Ingles
	[System.NonSerialized]
	public static int indice_idioma;
    
    
	/*
    0 - Español
	1 - Ingles
	*/
	[System.NonSerialized]
	public static string[] array_titulo_menu_principal ={"Drift & Rally - Conduccion Extrema", "Drift & Rally - Extreme driving"};
	
	/// <summary>
	/// Every table below has the same shape: two entries, Spanish first and English second.
	/// EstablecerIdioma indexes them with 0 or 1 only. A table with a single entry would throw
	/// IndexOutOfRangeException on a non-Spanish device, and a third entry would never be read.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_campeonato_de_rally_extremo ={"Cto. de rally extremo", "Extreme rally championship"};
	[System.NonSerialized]
	public static string[] array_comenzar_nuevo_campeonato_de_rally ={"Comenzar nuevo Cto. de Rally", "Start new Rally Championship"};
	[System.NonSerialized]
	public static string[] array_clasificacion_campeonato_de_rally ={"Cto. de Rally - Clasificacion", "Rally Championship - Classification"};
	[System.NonSerialized]
	public static string[] array_nombre_del_piloto ={"Nombre del Piloto", "Pilot name"};
	[System.NonSerialized]
	public static string[] array_resumen_etapa_mundial_rally ={"Resumen etapa mundial rally", "Summary stage world rally"};
	[System.NonSerialized]
	public static string[] array_resumen_prueba_crono ={"Resumen prueba crono", "Summary crono test"};
	[System.NonSerialized]
	public static string[] array_resumen_prueba_drift ={"Resumen prueba drift", "Summary drift test"};
	
	/// <summary>
	/// These are titles for settings and selection screens. The crono and drift tables come in
	/// parallel pairs, one per test mode, and each pair is mirrored by a pair of fields and a pair
	/// of assignments in EstablecerIdioma.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_ajustes_control ={"Ajustes de Control", "Control settings"};
	[System.NonSerialized]
	public static string[] array_opciones ={"Opciones", "Options"};
	[System.NonSerialized]
	public static string[] array_opciones_carrera ={"Opciones de Carrera", "Race options"};
	[System.NonSerialized]
	public static string[] array_seleccionar_circuito_prueba_crono ={"Seleccionar etapa prueba cronometrada", "Select crono test"};
	[System.NonSerialized]
	public static string[] array_seleccionar_circuito_prueba_drift ={"Seleccionar circuito prueba drifting", "Select drift test"};
	/// <summary>
	/// The English entry here matches the English entry of array_boton_ranking_pruebas_drifting,
	/// while the Spanish entries differ. Tables are independent, so editing one never changes the
	/// other even when their text is the same.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_ranking_prueba_crono ={"Ranking prueba crono", "Online Ranking Crono"};
	[System.NonSerialized]
	public static string[] array_ranking_prueba_drift ={"Ranking prueba drift", "Online Ranking Drift"};
	[System.NonSerialized]
	public static string[] array_seleccionar_ranking_prueba_crono ={"Seleccionar ranking prueba cronometrada", "Select Online Ranking Crono"};
	[System.NonSerialized]
	public static string[] array_seleccionar_ranking_prueba_drift ={"Seleccionar ranking prueba drifting", "Select Online Ranking Drift"};
	
	/// <summary>
	/// The table name mentions statistics, but both entries only name achievements. Whatever is
	/// displayed comes from the entries, not from the identifier.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_logros_y_estadisticas ={"Logros", "Achievements"};
	[System.NonSerialized]
	public static string[] array_configuracion_parrilla ={"Configuracion Parrilla", "Grid configuration"};
	[System.NonSerialized]
	public static string[] array_reglajes_caja_cambios ={"Reglajes Caja Cambios", "GearBox Setting"};
	[System.NonSerialized]
	public static string[] array_seleccionar_clima ={"Seleccionar clima", "Clima select"};
	
	
	/// <summary>
	/// These are button captions. They are kept apart from the title tables even where the words
	/// overlap. For example, the Spanish button text for the grid configuration differs from the
	/// Spanish title in array_configuracion_parrilla.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_boton_nuevo_campeonato_de_rally ={"Nuevo campeonato de Rally", "New rally championship"};
	[System.NonSerialized]
	public static string[] array_boton_continuar_campeonato_de_rally ={"Continuar campeonato de Rally", "Continue rally championship"};
	[System.NonSerialized]
	public static string[] array_boton_clasificacion_campeonato_de_rally ={"Clasificacion campeonato de Rally", "Rally championship classification"};
	[System.NonSerialized]
	public static string[] array_boton_pruebas_drifting ={"Pruebas Drifting", "Test Drift"};
	[System.NonSerialized]
	public static string[] array_boton_ranking_pruebas_drifting ={"Ranking pruebas Drifting", "Online Ranking Drift"};
	[System.NonSerialized]
	public static string[] array_boton_pruebas_libres_cronometradas ={"Pruebas libres cronometradas", "Free Test Crono"};
	[System.NonSerialized]
	public static string[] array_boton_ranking_pruebas_libres_cronometradas ={"Ranking pruebas libres cronometradas", "Online Ranking Crono"};
	[System.NonSerialized]
	public static string[] array_boton_ver_ranking ={"Mostrar ranking", "Show ranking"};
	[System.NonSerialized]
	public static string[] array_boton_configuracion_parrilla ={"Editor pilotos mundial Rally", "Grid configuration"};
	[System.NonSerialized]
	public static string[] array_boton_reglajes_caja_cambios ={"Reglajes caja de cambios", "Gearbox setting"};
	[System.NonSerialized]
	public static string[] array_boton_salir ={"Salir", "Exit"};
	/// <summary>
	/// The NO and SI captions below are the two labels of a confirmation before the championship
	/// restarts. The text alone tells the options apart, so both languages should keep the NO and
	/// SI prefixes for the choice to stay clear.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_boton_no_reiniciar_campeonato_de_rally ={"NO - Volver a menu principal", "NOT - Back to main menu"};
	[System.NonSerialized]
	public static string[] array_boton_si_reiniciar_campeonato_de_rally ={"SI - Reiniciar campeonato de rally", "YES - New rally championship"};
	[System.NonSerialized]
	public static string[] array_boton_continuar ={"Continuar", "Continue"};
	[System.NonSerialized]
	public static string[] array_boton_guardar_configuracion ={"Guardar configuracion", "Save setting"};
	/// <summary>
	/// Ranking upload and view captions come in two forms, one for a score and one for a stage
	/// time. Each form has its own table so that each language can phrase them separately.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_boton_subir_puntuacion_ranking ={"Subir puntuacion al ranking", "Upload your score"};
	[System.NonSerialized]
	public static string[] array_boton_subir_tiempo_ranking ={"Subir tiempo al ranking", "Upload your stage time"};
	[System.NonSerialized]
	public static string[] array_boton_ver_ranking_circuito ={"Ver ranking del circuito", "Online ranking"};
	
	
	/// <summary>
	/// These are labels for car characteristics. They are plain nouns with no values, so any number
	/// shown next to them is joined on by the code that uses them.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_velocidad_maxima ={"Velocidad maxima", "Top speed"};
	[System.NonSerialized]
	public static string[] array_caja_cambios ={"Caja Cambios", "Gear Box"};
	[System.NonSerialized]
	public static string[] array_potencia ={"Potencia", "Engine power"};
	[System.NonSerialized]
	public static string[] array_peso ={"Peso", "Weight"};
	[System.NonSerialized]
	
	public static string[] array_nombre ={"Nombre", "Name"};
	[System.NonSerialized]
	public static string[] array_posicion ={"Posicion", "Position"};
	/// <summary>
	/// The identifier says lap time, but both entries read as stage time. The displayed text
	/// follows the entries.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_tiempo_vuelta ={"Tiempo etapa", "Stage time"};
	[System.NonSerialized]
	public static string[] array_modelo_monoplaza ={"Modelo coche", "Car model"};
	[System.NonSerialized]
	public static string[] array_botones ={"Botones", "Buttons"};
	[System.NonSerialized]
	
	public static string[] array_acelerometro ={"Acelerometro", "Accelerometer"};
	/// <summary>
	/// Control method labels: this table and the two above it name the button, accelerometer and
	/// steering wheel input modes.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_volante ={"Volante", "Steering wheel"};
	
	/// <summary>
	/// The Spanish entry contains a non-ASCII character. The source file must stay in an encoding
	/// the compiler reads correctly, or the label will show garbled text.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_numero_vueltas ={"Nº de vueltas", "Number of laps"};
	[System.NonSerialized]
	public static string[] array_dificultad ={"Dificultad", "Difficulty"};
	[System.NonSerialized]
	public static string[] array_final_carrera ={"Final!!", "Finish!!"};
	[System.NonSerialized]
	
	public static string[] array_circuito ={"Circuito", "Circuit"};
	[System.NonSerialized]
	public static string[] array_etapa ={"Etapa", "Stage"};
	
	/// <summary>
	/// These are status and progress messages, such as the loading and connecting texts further
	/// down. They are meant to stand alone, so each entry carries its own punctuation.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_cargando ={"Cargando...", "Loading..."};
	[System.NonSerialized]
	public static string[] array_presenta ={"Presenta", "Presents"};
	/// <summary>
	/// The three experience tables give a short label, the amount gained and the running total. The
	/// English short form is an abbreviation, while the Spanish keeps the full word.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_experiencia ={"Experiencia", "EXP"};
	[System.NonSerialized]
	public static string[] array_experiencia_ganada ={"Experiencia ganada", "EXP won"};
	[System.NonSerialized]
	public static string[] array_experiencia_total ={"Experiencia total", "Total EXP"};
	
	/// <summary>
	/// Disqualification text comes in two tables, a heading and a second line. The Spanish second
	/// line states a minimum pit stop rule for 3, 5 and 10 lap races.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_descalificado_1 ={"Descalificado", "Disqualified"};
	[System.NonSerialized]
	public static string[] array_descalificado_2 ={"Debes realizar 1 PitStop como minimo en carreras de 3,5 y 10 vueltas.", "Disqualified"};
	
	[System.NonSerialized]
	public static string[] array_conectando ={"Conectando...", "Connecting..."};
	[System.NonSerialized]
	public static string[] array_datos_recibidos ={"Datos recibidos!", "Data received!"};
	[System.NonSerialized]
	public static string[] array_restaurar_configuracion ={"Restaurar", "Restore"};
	
	/// <summary>
	/// The Spanish entry embeds a newline, so wherever line breaks are honoured it renders on two
	/// lines while the English entry stays on one.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_ayuda_direccion ={"Asistencia en la \ndireccion", "Steering Assist"};
	[System.NonSerialized]
	public static string[] array_marcha ={"Marcha", "Gear"};
	[System.NonSerialized]
	
	public static string[] array_tiempo ={"Tiempo", "Time"};
	/// <summary>
	/// Points labels, single and total, close the tables. Every table above has a matching field
	/// below and an assignment in EstablecerIdioma.
	/// </summary>
	[System.NonSerialized]
	public static string[] array_puntuacion ={"Puntuacion", "Points"};
	[System.NonSerialized]
	public static string[] array_puntuacion_total ={"Puntuacion total", "Total points"};


	
	/// <summary>
	/// Each field starts from index 0, so before EstablecerIdioma runs this holds the Spanish
	/// title. C# runs static field initializers in textual order, and this works only because every
	/// table is declared above. Moving a field above its table would read a null array, and type
	/// initialization would fail with TypeInitializationException.
	/// </summary>
	[System.NonSerialized]
	public static string titulo_menu_principal = array_titulo_menu_principal[0];
	
	/// <summary>
	/// These fields mirror the title tables one to one and keep the same order. That makes it easy
	/// to check that none is missing.
	/// </summary>
	[System.NonSerialized]
	public static string campeonato_de_rally_extremo = array_campeonato_de_rally_extremo[0];
	[System.NonSerialized]
	public static string comenzar_nuevo_campeonato_de_rally = array_comenzar_nuevo_campeonato_de_rally[0];
	[System.NonSerialized]
	public static string clasificacion_campeonato_de_rally = array_clasificacion_campeonato_de_rally[0];
	[System.NonSerialized]
	public static string nombre_del_piloto = array_nombre_del_piloto[0];
	[System.NonSerialized]
	public static string resumen_etapa_mundial_rally = array_resumen_etapa_mundial_rally[0];
	[System.NonSerialized]
	public static string resumen_prueba_crono = array_resumen_prueba_crono[0];
	[System.NonSerialized]
	public static string resumen_prueba_drift = array_resumen_prueba_drift[0];
	/// <summary>
	/// Fields for the settings and selection titles, initialized to their Spanish entries like the
	/// rest.
	/// </summary>
	[System.NonSerialized]
	
	public static string ajustes_control = array_ajustes_control[0];
	[System.NonSerialized]
	public static string opciones = array_opciones[0];
	[System.NonSerialized]
	public static string opciones_carrera = array_opciones_carrera[0];
	[System.NonSerialized]
	public static string seleccionar_circuito_prueba_crono = array_seleccionar_circuito_prueba_crono[0];
	[System.NonSerialized]
	public static string seleccionar_circuito_prueba_drift = array_seleccionar_circuito_prueba_drift[0];
	[System.NonSerialized]
	public static string ranking_prueba_crono = array_ranking_prueba_crono[0];
	[System.NonSerialized]
	public static string ranking_prueba_drift = array_ranking_prueba_drift[0];
	
	[System.NonSerialized]
	public static string seleccionar_ranking_prueba_crono = array_seleccionar_ranking_prueba_crono[0];
	[System.NonSerialized]
	public static string seleccionar_ranking_prueba_drift = array_seleccionar_ranking_prueba_drift[0];
	[System.NonSerialized]
	public static string logros_y_estadisticas = array_logros_y_estadisticas[0];
	[System.NonSerialized]
	public static string configuracion_parrilla = array_configuracion_parrilla[0];
	[System.NonSerialized]
	public static string reglajes_caja_cambios = array_reglajes_caja_cambios[0];
	[System.NonSerialized]
	
	public static string seleccionar_clima = array_seleccionar_clima[0];
	
	
	/// <summary>
	/// Button caption fields. Each is reassigned by EstablecerIdioma, so a screen that reads these
	/// after the call gets the chosen language.
	/// </summary>
	[System.NonSerialized]
	public static string boton_nuevo_campeonato_de_rally = array_boton_nuevo_campeonato_de_rally[0];
	[System.NonSerialized]
	public static string boton_continuar_campeonato_de_rally = array_boton_continuar_campeonato_de_rally[0];
	[System.NonSerialized]
	public static string boton_clasificacion_campeonato_de_rally = array_boton_clasificacion_campeonato_de_rally[0];
	[System.NonSerialized]
	public static string boton_pruebas_drifting = array_boton_pruebas_drifting[0];
	[System.NonSerialized]
	public static string boton_ranking_pruebas_drifting = array_boton_ranking_pruebas_drifting[0];
	[System.NonSerialized]
	public static string boton_pruebas_libres_cronometradas = array_boton_pruebas_libres_cronometradas[0];
	[System.NonSerialized]
	public static string boton_ranking_pruebas_libres_cronometradas = array_boton_ranking_pruebas_libres_cronometradas[0];
	[System.NonSerialized]
	public static string boton_ver_ranking = array_boton_ver_ranking[0];
	[System.NonSerialized]
	public static string boton_configuracion_parrilla = array_boton_configuracion_parrilla[0];
	[System.NonSerialized]
	public static string boton_reglajes_caja_cambios = array_boton_reglajes_caja_cambios[0];
	[System.NonSerialized]
	public static string boton_salir = array_boton_salir[0];
	/// <summary>
	/// A reader of this field and the next receives plain strings with no link between them.
	/// Keeping the pair consistent depends only on the two tables.
	/// </summary>
	[System.NonSerialized]
	public static string boton_no_reiniciar_campeonato_de_rally = array_boton_no_reiniciar_campeonato_de_rally[0];
	[System.NonSerialized]
	public static string boton_si_reiniciar_campeonato_de_rally = array_boton_si_reiniciar_campeonato_de_rally[0];
	[System.NonSerialized]
	public static string boton_continuar = array_boton_continuar[0];
	[System.NonSerialized]
	public static string boton_guardar_configuracion = array_boton_guardar_configuracion[0];
	[System.NonSerialized]
	public static string boton_subir_puntuacion_ranking = array_boton_subir_puntuacion_ranking[0];
	[System.NonSerialized]
	public static string boton_subir_tiempo_ranking = array_boton_subir_tiempo_ranking[0];
	[System.NonSerialized]
	public static string boton_ver_ranking_circuito = array_boton_ver_ranking_circuito[0];
	
	/// <summary>
	/// Fields for the car characteristic and control mode labels, in the same order as their
	/// tables.
	/// </summary>
	[System.NonSerialized]
	public static string velocidad_maxima = array_velocidad_maxima[0];
	[System.NonSerialized]
	public static string caja_cambios = array_caja_cambios[0];
	[System.NonSerialized]
	public static string potencia = array_potencia[0];
	[System.NonSerialized]
	public static string peso = array_peso[0];
	[System.NonSerialized]
	
	public static string nombre = array_nombre[0];
	[System.NonSerialized]
	public static string posicion = array_posicion[0];
	[System.NonSerialized]
	public static string tiempo_vuelta = array_tiempo_vuelta[0];
	[System.NonSerialized]
	public static string modelo_monoplaza = array_modelo_monoplaza[0];
	[System.NonSerialized]
	public static string botones = array_botones[0];
	[System.NonSerialized]
	
	public static string acelerometro = array_acelerometro[0];
	[System.NonSerialized]
	public static string volante = array_volante[0];
	/// <summary>
	/// Race setup and result labels. Like every other field here, they are static, so a value
	/// assigned to one is seen by every screen.
	/// </summary>
	[System.NonSerialized]
	public static string numero_vueltas = array_numero_vueltas[0];
	[System.NonSerialized]
	public static string dificultad = array_dificultad[0];
	[System.NonSerialized]
	public static string final_carrera = array_final_carrera[0];
	[System.NonSerialized]
	
	public static string circuito = array_circuito[0];
	[System.NonSerialized]
	public static string etapa = array_etapa[0];
	/// <summary>
	/// Status message fields. Strings are immutable, so a caller that copied one of these before
	/// EstablecerIdioma keeps the Spanish text it copied; it must read the field again to see the
	/// change.
	/// </summary>
	[System.NonSerialized]
	public static string cargando = array_cargando[0];
	[System.NonSerialized]
	public static string presenta = array_presenta[0];
	[System.NonSerialized]
	public static string experiencia = array_experiencia[0];
	[System.NonSerialized]
	public static string experiencia_ganada = array_experiencia_ganada[0];
	[System.NonSerialized]
	public static string experiencia_total = array_experiencia_total[0];
	[System.NonSerialized]
	public static string descalificado_1 = array_descalificado_1[0];
	[System.NonSerialized]
	public static string descalificado_2 = array_descalificado_2[0];
	[System.NonSerialized]
	public static string conectando = array_conectando[0];
	[System.NonSerialized]
	public static string datos_recibidos = array_datos_recibidos[0];
	[System.NonSerialized]
	public static string restaurar_configuracion = array_restaurar_configuracion[0];
	/// <summary>
	/// This field takes the entry with the embedded newline when the language is Spanish.
	/// </summary>
	[System.NonSerialized]
	public static string ayuda_direccion = array_ayuda_direccion[0];
	[System.NonSerialized]
	public static string marcha = array_marcha[0];
	[System.NonSerialized]
	public static string tiempo = array_tiempo[0];
	[System.NonSerialized]
	public static string puntuacion = array_puntuacion[0];
	/// <summary>
	/// This is the last field. A new text needs a table, a field here and a line in
	/// EstablecerIdioma, or it stays Spanish on every device.
	/// </summary>
	[System.NonSerialized]
	public static string puntuacion_total = array_puntuacion_total[0];
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Chooses the language once from the device and copies the matching entry of every table into
	/// its field. It takes no arguments and returns nothing, so the result is visible only through
	/// the static fields. Calling it again recomputes the same index from the system language and
	/// assigns the same strings.
	/// </summary>
	public static void EstablecerIdioma () {
        // Spanish maps to 0, and every other system language maps to 1, English included. Traced:
        // a device reporting SystemLanguage.Spanish gives boton_salir "Salir"; one reporting
        // English or French gives "Exit".
        if(Application.systemLanguage == SystemLanguage.Spanish) indice_idioma = 0;
        else indice_idioma = 1;
        
        // Each assignment reads only indice_idioma and one table, so their order among themselves
        // does not matter. They must all follow the index choice above.
        titulo_menu_principal = array_titulo_menu_principal[indice_idioma];
        
        campeonato_de_rally_extremo = array_campeonato_de_rally_extremo[indice_idioma];
        comenzar_nuevo_campeonato_de_rally = array_comenzar_nuevo_campeonato_de_rally[indice_idioma];
        clasificacion_campeonato_de_rally = array_clasificacion_campeonato_de_rally[indice_idioma];
        nombre_del_piloto = array_nombre_del_piloto[indice_idioma];
        resumen_etapa_mundial_rally = array_resumen_etapa_mundial_rally[indice_idioma];
        resumen_prueba_crono =  array_resumen_prueba_crono[indice_idioma];
        resumen_prueba_drift =  array_resumen_prueba_drift[indice_idioma];
        
        ajustes_control = array_ajustes_control[indice_idioma];
        opciones = array_opciones[indice_idioma];
        opciones_carrera = array_opciones_carrera[indice_idioma];
        seleccionar_circuito_prueba_crono = array_seleccionar_circuito_prueba_crono[indice_idioma];
        seleccionar_circuito_prueba_drift = array_seleccionar_circuito_prueba_drift[indice_idioma];
        ranking_prueba_crono = array_ranking_prueba_crono[indice_idioma];
        ranking_prueba_drift = array_ranking_prueba_drift[indice_idioma];
        seleccionar_ranking_prueba_crono = array_seleccionar_ranking_prueba_crono[indice_idioma];
        seleccionar_ranking_prueba_drift = array_seleccionar_ranking_prueba_drift[indice_idioma];
        logros_y_estadisticas = array_logros_y_estadisticas[indice_idioma];
        configuracion_parrilla = array_configuracion_parrilla[indice_idioma];
        reglajes_caja_cambios = array_reglajes_caja_cambios[indice_idioma];
        
        seleccionar_clima = array_seleccionar_clima[indice_idioma];
        
        // Button captions are refreshed here. A screen built before this method ran keeps the
        // captions it already read until it reads the fields again.
        boton_nuevo_campeonato_de_rally = array_boton_nuevo_campeonato_de_rally[indice_idioma];
        boton_continuar_campeonato_de_rally = array_boton_continuar_campeonato_de_rally[indice_idioma];
        boton_clasificacion_campeonato_de_rally = array_boton_clasificacion_campeonato_de_rally[indice_idioma];
        boton_pruebas_drifting = array_boton_pruebas_drifting[indice_idioma];
        boton_ranking_pruebas_drifting = array_boton_ranking_pruebas_drifting[indice_idioma];
        boton_pruebas_libres_cronometradas = array_boton_pruebas_libres_cronometradas[indice_idioma];
        boton_ranking_pruebas_libres_cronometradas = array_boton_ranking_pruebas_libres_cronometradas[indice_idioma];
        boton_ver_ranking = array_boton_ver_ranking[indice_idioma];
        boton_configuracion_parrilla = array_boton_configuracion_parrilla[indice_idioma];
        boton_reglajes_caja_cambios = array_boton_reglajes_caja_cambios[indice_idioma];
        boton_salir = array_boton_salir[indice_idioma];
        boton_no_reiniciar_campeonato_de_rally = array_boton_no_reiniciar_campeonato_de_rally[indice_idioma];
        boton_si_reiniciar_campeonato_de_rally = array_boton_si_reiniciar_campeonato_de_rally[indice_idioma];
        boton_continuar = array_boton_continuar[indice_idioma];
        boton_guardar_configuracion = array_boton_guardar_configuracion[indice_idioma];
        boton_subir_puntuacion_ranking =  array_boton_subir_puntuacion_ranking[indice_idioma];
        boton_subir_tiempo_ranking =  array_boton_subir_tiempo_ranking[indice_idioma];
        boton_ver_ranking_circuito =  array_boton_ver_ranking_circuito[indice_idioma];
        
        // Car characteristic labels. With index 1, velocidad_maxima becomes "Top speed" and peso
        // becomes "Weight".
        velocidad_maxima = array_velocidad_maxima[indice_idioma];
        caja_cambios = array_caja_cambios[indice_idioma];
        potencia = array_potencia[indice_idioma];
        peso = array_peso[indice_idioma];
        
        nombre = array_nombre[indice_idioma];
        posicion = array_posicion[indice_idioma];
        tiempo_vuelta = array_tiempo_vuelta[indice_idioma];
        modelo_monoplaza = array_modelo_monoplaza[indice_idioma];
        botones = array_botones[indice_idioma];
        
        // Control mode and race setup labels, assigned in the same order as their fields.
        acelerometro = array_acelerometro[indice_idioma];
        volante = array_volante[indice_idioma];
        numero_vueltas = array_numero_vueltas[indice_idioma];
        dificultad = array_dificultad[indice_idioma];
        final_carrera = array_final_carrera[indice_idioma];
        
        circuito = array_circuito[indice_idioma];
        etapa = array_etapa[indice_idioma];
        cargando = array_cargando[indice_idioma];
        presenta = array_presenta[indice_idioma];
        experiencia = array_experiencia[indice_idioma];
        experiencia_ganada = array_experiencia_ganada[indice_idioma];
        experiencia_total = array_experiencia_total[indice_idioma];
        // With index 1, both disqualification fields receive their English entries. With index 0,
        // descalificado_2 receives the pit stop sentence.
        descalificado_1 = array_descalificado_1[indice_idioma];
        descalificado_2 = array_descalificado_2[indice_idioma];
        conectando = array_conectando[indice_idioma];
        datos_recibidos = array_datos_recibidos[indice_idioma];
        restaurar_configuracion = array_restaurar_configuracion[indice_idioma];
        // With index 0, this assignment brings in the two-line Spanish entry; with index 1, it
        // brings in the single-line English one.
        ayuda_direccion = array_ayuda_direccion[indice_idioma];
        marcha = array_marcha[indice_idioma];
        tiempo = array_tiempo[indice_idioma];
        puntuacion = array_puntuacion[indice_idioma];
        // This is the last assignment. Any field left out of this method keeps the Spanish value
        // from its initializer, whatever the system language.
        puntuacion_total = array_puntuacion_total[indice_idioma];

	}
}
