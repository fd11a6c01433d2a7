/*
 * Maps string keys to user-interface text in English, Russian or Ukrainian, chosen by a single
 * static language code. Set turns any incoming code into one of those three and stores it. T and
 * Pick read that stored code on every call to decide which text to return. T looks the key up in
 * the matching dictionary, then in the English dictionary, and finally returns the key itself, so
 * a missing entry shows up as its raw key rather than as an error. Entries with {0}-style slots
 * come back unformatted, for the caller to fill in.
 */
using System.Collections.Generic;

namespace CleanerPC;

/// <summary>
/// The class is static, and its only changing state is _current, so every caller in the process
/// shares one language selection. Changing it through Set affects every later T and Pick call.
/// Strings already fetched and shown keep the language they were read in. Nothing here raises an
/// event or notification when the language changes, so any text on screen switches language only
/// when the code that produced it calls T or Pick again after Set.
/// </summary>
public static class Lang
{
    /// <summary>
    /// Only Set writes this field, and Set can only store "en", "ru" or "uk", so the field always
    /// holds one of those three lowercase codes. Because it starts at "en", T and Pick return
    /// English text until Set is first called, for example when no preference is applied at
    /// startup. Every switch in the class relies on this three-value rule; no code path can put a
    /// regional form such as "en-US" here.
    /// </summary>
    private static string _current = "en";

    /// <summary>
    /// Since _current is always one of the three stored codes, exactly one of IsEnglish, IsRussian
    /// and IsUkrainian is true at any moment. The case-insensitive comparison gives the same answer
    /// as a plain one here, because Set already lowercases. After Set("EN"), Set(null) or
    /// Set("fr"), this property is true and the other two are false.
    /// </summary>
    public static bool IsEnglish => _current.Equals("en", System.StringComparison.OrdinalIgnoreCase);
    /// <summary>
    /// This is true only after Set received "ru" in any letter case, such as "RU" or "Ru". A
    /// regional form like "ru-RU", or a code with spaces around it, is not matched by Set, which
    /// falls back to English and leaves this false.
    /// </summary>
    public static bool IsRussian => _current.Equals("ru", System.StringComparison.OrdinalIgnoreCase);
    /// <summary>
    /// This is true only after Set received exactly "uk" in any letter case. Other spellings, such
    /// as "ua" or "uk-UA", fall through Set's switch to English and leave this false.
    /// </summary>
    public static bool IsUkrainian => _current.Equals("uk", System.StringComparison.OrdinalIgnoreCase);
    /// <summary>
    /// Returns the stored code, never the raw argument given to Set: after Set("UK") this yields
    /// "uk", and after Set("de") it yields "en". Because the value is always one of the three codes
    /// Set recognizes, passing it back to Set later selects the same language again. That makes it
    /// suitable to save and restore.
    /// </summary>
    public static string Current => _current;

    /// <summary>
    /// Accepts any string, including null, and does not throw. ToLowerInvariant lowercases by
    /// invariant-culture rules, so the result does not depend on the thread's current culture. Set
    /// returns nothing and does not report whether the code was recognized. A caller that needs to
    /// know can compare Current with what it passed afterwards.
    /// </summary>
    public static void Set(string? code)
    {
        // The null-conditional call turns a null argument into a null switch input. That matches
        // neither "ru" nor "uk" and lands on the discard arm, so null, empty, unknown and regional
        // codes all select English. For example, "Ru" becomes "ru", " ru" with a leading space
        // becomes "en", and "uk-UA" becomes "en", because only the exact two-letter codes are
        // matched.
        _current = code?.ToLowerInvariant() switch
        {
            "ru" => "ru",
            "uk" => "uk",
            _ => "en"
        };
    }

    /// <summary>
    /// For a non-null key this never returns null: every dictionary value is a string literal, and
    /// when no table holds the key, the key itself comes back. For example, T("nav.unknown")
    /// returns "nav.unknown". A null key goes straight to Dictionary.TryGetValue, which throws
    /// ArgumentNullException. Lookups ignore letter case, so "NAV.CLEANER" finds the same entry as
    /// "nav.cleaner". The method only reads shared state and changes nothing.
    /// </summary>
    public static string T(string key)
    {
        // The table is chosen afresh on each call from the current code, so a call made just after
        // Set already sees the new language. Because of the field's three-value rule, only "en"
        // ever reaches the discard arm. The discard arm also guarantees that dict is never null.
        var dict = _current switch
        {
            "ru" => Ru,
            "uk" => Uk,
            _ => En
        };

        // Lookup runs in three steps: the selected table, then English, then the key itself.
        // Traced with Russian selected: T("nav.cleaner") finds "Очистка" in Ru and returns it. A
        // key present only in En returns the English text, and a key found nowhere returns
        // unchanged. With English selected, the second lookup repeats the first and misses again,
        // so the result is the key. Values with {0} or {1} come back as raw composite format
        // strings, such as "Analyzing {0}...", and the caller must pass them to string.Format with
        // enough arguments.
        return dict.TryGetValue(key, out var value) ? value : (En.TryGetValue(key, out var fallback) ? fallback : key);
    }

    /// <summary>
    /// Chooses one of three caller-supplied texts by the same rule as T, so a caller can give
    /// translations inline instead of through a dictionary key. No fallback applies: if the chosen
    /// argument is null or empty, that is what is returned. For example, with _current set to "uk",
    /// Pick("Free", "Свободно", "Вільно") returns "Вільно"; with "en" it returns the first
    /// argument.
    /// </summary>
    public static string Pick(string en, string ru, string uk) => _current switch
    {
        "ru" => ru,
        "uk" => uk,
        _ => en
    };

    /// <summary>
    /// This is the English table, and T's fallback for keys missing from the Russian or Ukrainian
    /// tables. The OrdinalIgnoreCase comparer matches keys by character codes without regard to
    /// case or culture, so two keys differing only in case would collide. Entries use indexer
    /// assignment, so a repeated key silently replaces the earlier value instead of throwing as Add
    /// would. Embedded \n gives line breaks. In "metric.ramvalue", {0:0} rounds to a whole number,
    /// so 63.7 and "4 GB" give "64% • 4 GB free". "uptime" takes days, hours and minutes in that
    /// order.
    /// </summary>
    private static readonly Dictionary<string, string> En = new(System.StringComparer.OrdinalIgnoreCase)
    {
        ["brand.tag"] = "4.1.4",
        ["nav.dashboard"] = "Overview",
        ["nav.cleaner"] = "Cleaner",
        ["nav.startup"] = "Startup",
        ["nav.apps"] = "Applications",
        ["nav.system"] = "System",
        ["nav.disks"] = "Disks",
        ["nav.tools"] = "Tools",
        ["nav.settings"] = "Settings",
        ["nav.support"] = "Support CleanerPC",
        ["sidebar.note"] = "Safe cleanup\nwithout deleting documents,\npasswords or cookies.",
        ["footer.admin"] = "● Running with administrator rights",
        ["footer.noadmin"] = "● Administrator rights required",

        ["dashboard.title"] = "Overview",
        ["dashboard.subtitle"] = "System status and quick CleanerPC actions.",
        ["metric.junk"] = "JUNK FILES",
        ["metric.disk"] = "DRIVE C:",
        ["metric.ram"] = "MEMORY",
        ["metric.startup"] = "STARTUP",
        ["metric.notscanned"] = "Not scanned",
        ["dashboard.smartscan"] = "SMART SCAN",
        ["dashboard.smartscan.title"] = "Quick junk scan\nand safe cleanup",
        ["dashboard.smartscan.desc"] = "Checks temp files for all users, browsers, app caches, GPU cache, crash reports, WER, Delivery Optimization and Recycle Bin.",
        ["dashboard.tips"] = "Recommended mode does not delete browser history, passwords, cookies, documents or personal files. Advanced operations — Windows Update cache and system dumps — are available separately in the Cleaner section.",

        ["cleaner.title"] = "Cleaner",
        ["cleaner.subtitle"] = "Analyze and remove safe temporary data from Windows and applications.",
        ["metric.found"] = "FOUND",
        ["metric.status"] = "STATUS",
        ["status.ready"] = "Ready",
        ["button.recommended"] = "Recommended",
        ["button.selectall"] = "Select all",
        ["button.analyze"] = "Analyze",
        ["button.clean"] = "Clean",

        ["startup.title"] = "Startup",
        ["startup.subtitle"] = "View and manage applications launched with Windows.",
        ["button.refresh"] = "Refresh",
        ["button.disable"] = "Disable",
        ["button.enable"] = "Enable",
        ["button.location"] = "Open location",
        ["grid.program"] = "Program",
        ["grid.status"] = "Status",
        ["grid.source"] = "Source",
        ["grid.command"] = "Command / location",
        ["startup.info"] = "CleanerPC keeps disabled registry entries and shortcuts in its own backup. Scheduled tasks are disabled using standard Windows commands.",

        ["apps.title"] = "Applications",
        ["apps.subtitle"] = "Inventory of installed applications. Uninstalling is performed through standard Windows settings.",
        ["button.uninstall"] = "Open uninstall settings",
        ["grid.version"] = "Version",
        ["grid.publisher"] = "Publisher",
        ["apps.info"] = "Windows system components are hidden. CleanerPC does not run silent uninstallers and does not delete app folders manually.",

        ["system.title"] = "System",
        ["system.subtitle"] = "Core information about Windows, memory and disks.",
        ["disks.title"] = "Disks",
        ["disks.subtitle"] = "Analyze, safely clean and optimize local drives.",
        ["disks.select"] = "Drive",
        ["disks.total"] = "Total",
        ["disks.used"] = "Used",
        ["disks.free"] = "Free",
        ["disks.junk"] = "Safe junk",
        ["disks.junk.system"] = "Recommended CleanerPC junk + Recycle Bin",
        ["disks.junk.data"] = "Recycle Bin on the selected drive",
        ["disks.safe.note"] = "Safe cleanup never scans arbitrary personal folders. On the Windows drive it uses CleanerPC recommended cleanup rules; on other drives it only clears the selected drive Recycle Bin.",
        ["button.disk.scanjunk"] = "Analyze junk",
        ["button.disk.clean"] = "Safe cleanup",
        ["button.disk.analyze"] = "Analyze fragmentation",
        ["button.disk.optimize"] = "Optimize / Defragment",
        ["disk.output.ready"] = "Select a drive and choose an action.",
        ["disk.output.analyzing"] = "Analyzing {0}...",
        ["disk.output.optimizing"] = "Optimizing {0}...",
        ["disk.output.junkscan"] = "Scanning safe junk on {0}...",
        ["disk.output.cleaning"] = "Cleaning safe junk on {0}...",
        ["disk.output.done"] = "Operation completed.",
        ["disk.output.failed"] = "Operation finished with code {0}.",
        ["disk.confirm.optimize"] = "Windows will choose the correct optimization for this drive: defragmentation for HDD or TRIM/optimization for SSD where appropriate. Continue with {0}?",
        ["disk.confirm.clean"] = "Run safe cleanup for {0}? Personal files will not be scanned or deleted.",

        ["tools.title"] = "Tools",
        ["tools.subtitle"] = "Built-in Windows maintenance and diagnostics tools.",
        ["tool.taskmgr"] = "Task Manager",
        ["tool.diskmgmt"] = "Disk Management",
        ["tool.winupdate"] = "Windows Update",
        ["tool.storage"] = "Storage",
        ["tool.flushdns"] = "Flush DNS",
        ["tool.restartexplorer"] = "Restart Explorer",
        ["tool.winsxs"] = "Clean WinSxS (DISM)",

        ["settings.title"] = "Settings",
        ["settings.subtitle"] = "Updates, language, shortcuts and CleanerPC options.",
        ["settings.updates"] = "CleanerPC updates",
        ["settings.autoupdate"] = "Automatically check for updates no more than once every 24 hours",
        ["button.checkupdates"] = "Check for updates",
        ["settings.shortcuts"] = "CleanerPC shortcuts",
        ["settings.shortcuts.desc"] = "Create a desktop shortcut for the current user or a shared Windows shortcut.",
        ["button.shortcut.me"] = "Shortcut for me",
        ["button.shortcut.all"] = "For all users",
        ["settings.language"] = "Language",
        ["settings.language.desc"] = "Choose the UI language for CleanerPC. Default is English.",
        ["button.applylanguage"] = "Apply language",
        ["settings.about"] = "CleanerPC uses a safe approach: no automatic registry cleaning, Prefetch cleanup or Event Logs cleanup. Updates are installed only after verifying the SHA-256 hash of the downloaded EXE.",

        ["support.title"] = "Support CleanerPC",
        ["support.subtitle"] = "CleanerPC stays free. If the app has been useful, you can support the author.",
        ["support.hero"] = "Thank you for supporting CleanerPC 💚\n\nCleanerPC is free, has no ads and no paid subscription. If the app saved you time, freed disk space or made Windows easier to maintain, you can support its continued development. Even a small contribution helps keep the project independent and available to everyone.",
        ["button.support.mono"] = "Support via Mono",
        ["support.note"] = "Your support is completely voluntary and does not unlock hidden features. Contributions help cover the website and update server, testing on different Windows versions, future code-signing costs and the time spent improving CleanerPC. Thank you for helping the project grow and remain free for everyone.",

        ["system.computer"] = "Computer",
        ["system.cpu"] = "Processor",
        ["system.ram"] = "Memory",
        ["system.drive"] = "Drive",
        ["system.uptime"] = "Uptime",
        ["system.logical"] = "Logical processors",
        ["system.used"] = "Used",
        ["system.of"] = "of",
        ["system.available"] = "Available",
        ["system.used2"] = "used",
        ["system.free"] = "free",
        ["startup.enabled"] = "Enabled",
        ["startup.disabled"] = "Disabled",
        ["startup.source.userreg"] = "Registry (user)",
        ["startup.source.sysreg"] = "Registry (system)",
        ["startup.source.folder"] = "Startup folder",
        ["startup.source.task"] = "Task Scheduler",

        ["msg.selectone"] = "Select at least one category.",
        ["msg.cleanpc"] = "CleanerPC",
        ["status.analyzing"] = "Analyzing...",
        ["status.analysisdone"] = "Analysis complete",
        ["status.error"] = "Error",
        ["status.cleaning"] = "Cleaning...",
        ["status.cleaned"] = "Cleaned",
        ["log.analysis.done"] = "Done. Approximately {0} found.",
        ["msg.advancedwarn"] = "Advanced operations are selected. Windows Update cache will need to be downloaded again, and memory dumps may be needed for diagnostics. Continue?",
        ["msg.confirm.disable"] = "Disable “{0}” in startup?",
        ["msg.confirm.enable"] = "Enable “{0}” in startup?",
        ["msg.updates.notconfigured"] = "The update service is temporarily unavailable.",
        ["status.checkupdates"] = "Checking for updates...",
        ["status.latestversion"] = "You already have the latest version",
        ["msg.latestversion"] = "You already have the latest version of CleanerPC.",
        ["status.checkupdates.failed"] = "Could not check for updates",
        ["msg.updateerror"] = "Update check error:\n{0}",
        ["msg.updateavailable"] = "CleanerPC {0} is available.\n\n{1}\n\nDownload and install the update now?",
        ["msg.update.title"] = "CleanerPC Update",
        ["status.downloadingupdate"] = "Downloading CleanerPC {0}...",
        ["status.updateverified"] = "Update verified. Restarting...",
        ["status.updateinstallerror"] = "Update install error",
        ["msg.updateinstallerror"] = "Could not install the update:\n{0}",
        ["msg.support.missing"] = "This support method is temporarily unavailable.",
        ["msg.openlink.error"] = "Could not open the link:\n{0}",
        ["msg.shortcut.created"] = "Shortcut created:\n{0}",
        ["msg.shortcut.error"] = "Could not create a shortcut:\n{0}",
        ["status.busy.done"] = "Ready",
        ["msg.language.saved"] = "Language saved. Restart CleanerPC now to apply the new language?",
        ["msg.language.saved.title"] = "Language",
        ["msg.restart.explorer"] = "Explorer restarted.",

        ["metric.entries"] = "{0} entries",
        ["metric.free"] = "{0} free",
        ["metric.ramvalue"] = "{0:0}% • {1} free",
        ["uptime"] = "{0} d. {1} h. {2} min.",
    };

    /// <summary>
    /// This is the Russian table, used by T only while _current is "ru". It uses the same
    /// case-insensitive comparer as the English table, so lookups behave the same way. Its format
    /// strings need the same slot numbers as the English entry for each key, because callers format
    /// the result of T without knowing which language was picked. An entry with a slot the caller
    /// does not supply makes string.Format throw FormatException. A key left out here is not an
    /// error: T then shows the English value.
    /// </summary>
    private static readonly Dictionary<string, string> Ru = new(System.StringComparer.OrdinalIgnoreCase)
    {
        ["brand.tag"] = "4.1.4",
        ["nav.dashboard"] = "Обзор",
        ["nav.cleaner"] = "Очистка",
        ["nav.startup"] = "Автозагрузка",
        ["nav.apps"] = "Приложения",
        ["nav.system"] = "Система",
        ["nav.disks"] = "Диски",
        ["nav.tools"] = "Инструменты",
        ["nav.settings"] = "Настройки",
        ["nav.support"] = "Поддержать CleanerPC",
        ["sidebar.note"] = "Безопасная очистка\nбез удаления документов,\nпаролей и cookies.",
        ["footer.admin"] = "● Запущено с правами администратора",
        ["footer.noadmin"] = "● Требуются права администратора",

        ["dashboard.title"] = "Обзор",
        ["dashboard.subtitle"] = "Состояние системы и быстрые действия CleanerPC.",
        ["metric.junk"] = "МУСОР",
        ["metric.disk"] = "ДИСК C:",
        ["metric.ram"] = "ОПЕРАТИВНАЯ ПАМЯТЬ",
        ["metric.startup"] = "АВТОЗАГРУЗКА",
        ["metric.notscanned"] = "Не анализировано",
        ["dashboard.smartscan"] = "SMART SCAN",
        ["dashboard.smartscan.title"] = "Быстрая проверка мусора\nи безопасная очистка",
        ["dashboard.smartscan.desc"] = "Проверяет Temp всех пользователей, браузеры, кэш приложений, GPU cache, crash reports, WER, Delivery Optimization и корзину.",
        ["dashboard.tips"] = "Рекомендуемый режим не удаляет историю браузеров, пароли, cookies, документы и личные файлы. Расширенные операции — Windows Update cache и системные дампы — доступны отдельно в разделе «Очистка».",

        ["cleaner.title"] = "Очистка",
        ["cleaner.subtitle"] = "Анализируйте и удаляйте безопасные временные данные Windows и приложений.",
        ["metric.found"] = "НАЙДЕНО",
        ["metric.status"] = "СТАТУС",
        ["status.ready"] = "Готово",
        ["button.recommended"] = "Рекомендуемое",
        ["button.selectall"] = "Выбрать всё",
        ["button.analyze"] = "Анализ",
        ["button.clean"] = "Очистить",

        ["startup.title"] = "Автозагрузка",
        ["startup.subtitle"] = "Просмотр и управление программами, запускаемыми вместе с Windows.",
        ["button.refresh"] = "Обновить",
        ["button.disable"] = "Отключить",
        ["button.enable"] = "Включить",
        ["button.location"] = "Расположение",
        ["grid.program"] = "Программа",
        ["grid.status"] = "Статус",
        ["grid.source"] = "Источник",
        ["grid.command"] = "Команда / расположение",
        ["startup.info"] = "CleanerPC сохраняет отключённые registry-записи и ярлыки в собственном резерве. Задачи Планировщика отключаются штатной командой Windows.",

        ["apps.title"] = "Приложения",
        ["apps.subtitle"] = "Инвентаризация установленных программ. Удаление выполняется через штатные настройки Windows.",
        ["button.uninstall"] = "Открыть удаление программ",
        ["grid.version"] = "Версия",
        ["grid.publisher"] = "Издатель",
        ["apps.info"] = "Системные компоненты Windows скрываются. CleanerPC не запускает тихое удаление программ и не удаляет их папки вручную.",

        ["system.title"] = "Система",
        ["system.subtitle"] = "Основная информация о Windows, памяти и дисках.",
        ["disks.title"] = "Диски",
        ["disks.subtitle"] = "Анализ, безопасная очистка и оптимизация локальных дисков.",
        ["disks.select"] = "Диск",
        ["disks.total"] = "Всего",
        ["disks.used"] = "Занято",
        ["disks.free"] = "Свободно",
        ["disks.junk"] = "Безопасный мусор",
        ["disks.junk.system"] = "Рекомендуемый мусор CleanerPC + корзина",
        ["disks.junk.data"] = "Корзина выбранного диска",
        ["disks.safe.note"] = "Безопасная очистка не сканирует произвольные личные папки. На диске Windows используются рекомендуемые правила CleanerPC, на других дисках очищается только корзина выбранного диска.",
        ["button.disk.scanjunk"] = "Анализ мусора",
        ["button.disk.clean"] = "Безопасная очистка",
        ["button.disk.analyze"] = "Анализ фрагментации",
        ["button.disk.optimize"] = "Оптимизировать / дефрагментировать",
        ["disk.output.ready"] = "Выберите диск и нужное действие.",
        ["disk.output.analyzing"] = "Анализ {0}...",
        ["disk.output.optimizing"] = "Оптимизация {0}...",
        ["disk.output.junkscan"] = "Анализ безопасного мусора на {0}...",
        ["disk.output.cleaning"] = "Безопасная очистка {0}...",
        ["disk.output.done"] = "Операция завершена.",
        ["disk.output.failed"] = "Операция завершена с кодом {0}.",
        ["disk.confirm.optimize"] = "Windows сама выберет правильную операцию для этого диска: дефрагментацию для HDD или TRIM/оптимизацию для SSD. Продолжить для {0}?",
        ["disk.confirm.clean"] = "Выполнить безопасную очистку диска {0}? Личные файлы не будут сканироваться или удаляться.",

        ["tools.title"] = "Инструменты",
        ["tools.subtitle"] = "Штатные средства обслуживания и диагностики Windows.",
        ["tool.taskmgr"] = "Диспетчер задач",
        ["tool.diskmgmt"] = "Управление дисками",
        ["tool.winupdate"] = "Windows Update",
        ["tool.storage"] = "Хранилище",
        ["tool.flushdns"] = "Сбросить DNS",
        ["tool.restartexplorer"] = "Перезапустить Explorer",
        ["tool.winsxs"] = "Очистка WinSxS (DISM)",

        ["settings.title"] = "Настройки",
        ["settings.subtitle"] = "Обновления, язык, ярлыки и параметры CleanerPC.",
        ["settings.updates"] = "Обновления CleanerPC",
        ["settings.autoupdate"] = "Автоматически проверять обновления не чаще одного раза в 24 часа",
        ["button.checkupdates"] = "Проверить обновления",
        ["settings.shortcuts"] = "Ярлык CleanerPC",
        ["settings.shortcuts.desc"] = "Создайте ярлык на рабочем столе текущего пользователя или общий ярлык Windows.",
        ["button.shortcut.me"] = "Ярлык для меня",
        ["button.shortcut.all"] = "Для всех пользователей",
        ["settings.language"] = "Язык",
        ["settings.language.desc"] = "Выберите язык интерфейса CleanerPC. Язык по умолчанию — английский.",
        ["button.applylanguage"] = "Применить язык",
        ["settings.about"] = "CleanerPC использует безопасный подход: без автоматической чистки реестра, Prefetch и Event Logs. Обновления устанавливаются только после проверки SHA-256 скачанного EXE.",

        ["support.title"] = "Поддержать CleanerPC",
        ["support.subtitle"] = "CleanerPC остаётся бесплатным. Если программа оказалась полезной, автора можно поддержать.",
        ["support.hero"] = "Спасибо за поддержку CleanerPC 💚\n\nCleanerPC остаётся бесплатной программой без рекламы и платной подписки. Если программа помогла освободить место, сэкономила ваше время или упростила обслуживание Windows, вы можете поддержать дальнейшее развитие проекта. Даже небольшая благодарность помогает сохранять CleanerPC независимым и доступным для всех.",
        ["button.support.mono"] = "Поблагодарить через Mono",
        ["support.note"] = "Поддержка полностью добровольна и не открывает скрытых функций. Ваш вклад помогает оплачивать сайт и сервер обновлений, тестирование на разных версиях Windows, будущую цифровую подпись приложения и время на развитие CleanerPC. Спасибо, что помогаете проекту становиться лучше и оставаться бесплатным.",

        ["system.computer"] = "Компьютер",
        ["system.cpu"] = "Процессор",
        ["system.ram"] = "Оперативная память",
        ["system.drive"] = "Диск",
        ["system.uptime"] = "Время работы",
        ["system.logical"] = "Логических процессоров",
        ["system.used"] = "Используется",
        ["system.of"] = "из",
        ["system.available"] = "Доступно",
        ["system.used2"] = "занято",
        ["system.free"] = "свободно",
        ["startup.enabled"] = "Включено",
        ["startup.disabled"] = "Отключено",
        ["startup.source.userreg"] = "Реестр (пользователь)",
        ["startup.source.sysreg"] = "Реестр (система)",
        ["startup.source.folder"] = "Папка Startup",
        ["startup.source.task"] = "Планировщик",

        ["msg.selectone"] = "Выберите хотя бы одну категорию.",
        ["msg.cleanpc"] = "CleanerPC",
        ["status.analyzing"] = "Анализ...",
        ["status.analysisdone"] = "Анализ завершён",
        ["status.error"] = "Ошибка",
        ["status.cleaning"] = "Очистка...",
        ["status.cleaned"] = "Очищено",
        ["log.analysis.done"] = "Готово. Найдено примерно {0}.",
        ["msg.advancedwarn"] = "Выбраны расширенные операции. Windows Update cache придётся скачать заново, а системные дампы могут быть нужны для диагностики. Продолжить?",
        ["msg.confirm.disable"] = "Отключить «{0}» в автозагрузке?",
        ["msg.confirm.enable"] = "Включить «{0}» в автозагрузке?",
        ["msg.updates.notconfigured"] = "Сервис обновлений временно недоступен.",
        ["status.checkupdates"] = "Проверяем обновления...",
        ["status.latestversion"] = "Установлена актуальная версия",
        ["msg.latestversion"] = "У вас установлена последняя версия CleanerPC.",
        ["status.checkupdates.failed"] = "Не удалось проверить обновления",
        ["msg.updateerror"] = "Ошибка проверки обновлений:\n{0}",
        ["msg.updateavailable"] = "Доступна CleanerPC {0}.\n\n{1}\n\nСкачать и установить обновление сейчас?",
        ["msg.update.title"] = "Обновление CleanerPC",
        ["status.downloadingupdate"] = "Скачиваем CleanerPC {0}...",
        ["status.updateverified"] = "Обновление проверено. Перезапуск...",
        ["status.updateinstallerror"] = "Ошибка установки обновления",
        ["msg.updateinstallerror"] = "Не удалось установить обновление:\n{0}",
        ["msg.support.missing"] = "Этот способ поддержки временно недоступен.",
        ["msg.openlink.error"] = "Не удалось открыть ссылку:\n{0}",
        ["msg.shortcut.created"] = "Ярлык создан:\n{0}",
        ["msg.shortcut.error"] = "Не удалось создать ярлык:\n{0}",
        ["status.busy.done"] = "Готово",
        ["msg.language.saved"] = "Язык сохранён. Перезапустить CleanerPC сейчас, чтобы применить новый язык?",
        ["msg.language.saved.title"] = "Язык",
        ["msg.restart.explorer"] = "Explorer перезапущен.",

        ["metric.entries"] = "{0} записей",
        ["metric.free"] = "{0} свободно",
        ["metric.ramvalue"] = "{0:0}% • {1} свободно",
        ["uptime"] = "{0} дн. {1} ч. {2} мин.",
    };

    /// <summary>
    /// This is the Ukrainian table, used by T only while _current is "uk". It has the same comparer
    /// and indexer-based setup as the other two, so a repeated key here also overwrites silently.
    /// As with the Russian table, each entry replaces the English text for its key and must accept
    /// the same format arguments. For example, "uptime" still takes days, hours and minutes as {0},
    /// {1} and {2}. Static readonly fields are initialized in declaration order before the class is
    /// first used, so all three tables exist before any call to T.
    /// </summary>
    private static readonly Dictionary<string, string> Uk = new(System.StringComparer.OrdinalIgnoreCase)
    {
        ["brand.tag"] = "4.1.4",
        ["nav.dashboard"] = "Огляд",
        ["nav.cleaner"] = "Очищення",
        ["nav.startup"] = "Автозавантаження",
        ["nav.apps"] = "Програми",
        ["nav.system"] = "Система",
        ["nav.disks"] = "Диски",
        ["nav.tools"] = "Інструменти",
        ["nav.settings"] = "Налаштування",
        ["nav.support"] = "Підтримати CleanerPC",
        ["sidebar.note"] = "Безпечне очищення\nбез видалення документів,\nпаролів і cookies.",
        ["footer.admin"] = "● Запущено з правами адміністратора",
        ["footer.noadmin"] = "● Потрібні права адміністратора",

        ["dashboard.title"] = "Огляд",
        ["dashboard.subtitle"] = "Стан системи та швидкі дії CleanerPC.",
        ["metric.junk"] = "СМІТТЯ",
        ["metric.disk"] = "ДИСК C:",
        ["metric.ram"] = "ОПЕРАТИВНА ПАМ’ЯТЬ",
        ["metric.startup"] = "АВТОЗАВАНТАЖЕННЯ",
        ["metric.notscanned"] = "Не проаналізовано",
        ["dashboard.smartscan"] = "SMART SCAN",
        ["dashboard.smartscan.title"] = "Швидка перевірка сміття\nта безпечне очищення",
        ["dashboard.smartscan.desc"] = "Перевіряє Temp усіх користувачів, браузери, кеш програм, GPU cache, crash reports, WER, Delivery Optimization і кошик.",
        ["dashboard.tips"] = "Рекомендований режим не видаляє історію браузерів, паролі, cookies, документи та особисті файли. Розширені операції — Windows Update cache і системні дампи — доступні окремо в розділі «Очищення».",

        ["cleaner.title"] = "Очищення",
        ["cleaner.subtitle"] = "Аналізуйте та видаляйте безпечні тимчасові дані Windows і програм.",
        ["metric.found"] = "ЗНАЙДЕНО",
        ["metric.status"] = "СТАТУС",
        ["status.ready"] = "Готово",
        ["button.recommended"] = "Рекомендоване",
        ["button.selectall"] = "Вибрати все",
        ["button.analyze"] = "Аналіз",
        ["button.clean"] = "Очистити",

        ["startup.title"] = "Автозавантаження",
        ["startup.subtitle"] = "Перегляд і керування програмами, що запускаються разом із Windows.",
        ["button.refresh"] = "Оновити",
        ["button.disable"] = "Вимкнути",
        ["button.enable"] = "Увімкнути",
        ["button.location"] = "Розташування",
        ["grid.program"] = "Програма",
        ["grid.status"] = "Статус",
        ["grid.source"] = "Джерело",
        ["grid.command"] = "Команда / розташування",
        ["startup.info"] = "CleanerPC зберігає вимкнені записи реєстру та ярлики у власній резервній копії. Завдання Планувальника вимикаються штатною командою Windows.",

        ["apps.title"] = "Програми",
        ["apps.subtitle"] = "Інвентаризація встановлених програм. Видалення виконується через штатні налаштування Windows.",
        ["button.uninstall"] = "Відкрити видалення програм",
        ["grid.version"] = "Версія",
        ["grid.publisher"] = "Видавець",
        ["apps.info"] = "Системні компоненти Windows приховуються. CleanerPC не запускає тихе видалення програм і не видаляє їхні папки вручну.",

        ["system.title"] = "Система",
        ["system.subtitle"] = "Основна інформація про Windows, пам’ять і диски.",
        ["disks.title"] = "Диски",
        ["disks.subtitle"] = "Аналіз, безпечне очищення та оптимізація локальних дисків.",
        ["disks.select"] = "Диск",
        ["disks.total"] = "Усього",
        ["disks.used"] = "Зайнято",
        ["disks.free"] = "Вільно",
        ["disks.junk"] = "Безпечне сміття",
        ["disks.junk.system"] = "Рекомендоване сміття CleanerPC + кошик",
        ["disks.junk.data"] = "Кошик вибраного диска",
        ["disks.safe.note"] = "Безпечне очищення не сканує довільні особисті папки. На диску Windows використовуються рекомендовані правила CleanerPC, на інших дисках очищається лише кошик вибраного диска.",
        ["button.disk.scanjunk"] = "Аналіз сміття",
        ["button.disk.clean"] = "Безпечне очищення",
        ["button.disk.analyze"] = "Аналіз фрагментації",
        ["button.disk.optimize"] = "Оптимізувати / дефрагментувати",
        ["disk.output.ready"] = "Виберіть диск і потрібну дію.",
        ["disk.output.analyzing"] = "Аналіз {0}...",
        ["disk.output.optimizing"] = "Оптимізація {0}...",
        ["disk.output.junkscan"] = "Аналіз безпечного сміття на {0}...",
        ["disk.output.cleaning"] = "Безпечне очищення {0}...",
        ["disk.output.done"] = "Операцію завершено.",
        ["disk.output.failed"] = "Операцію завершено з кодом {0}.",
        ["disk.confirm.optimize"] = "Windows сама вибере правильну операцію для цього диска: дефрагментацію для HDD або TRIM/оптимізацію для SSD. Продовжити для {0}?",
        ["disk.confirm.clean"] = "Виконати безпечне очищення диска {0}? Особисті файли не будуть скануватися або видалятися.",

        ["tools.title"] = "Інструменти",
        ["tools.subtitle"] = "Штатні засоби обслуговування та діагностики Windows.",
        ["tool.taskmgr"] = "Диспетчер завдань",
        ["tool.diskmgmt"] = "Керування дисками",
        ["tool.winupdate"] = "Windows Update",
        ["tool.storage"] = "Сховище",
        ["tool.flushdns"] = "Скинути DNS",
        ["tool.restartexplorer"] = "Перезапустити Explorer",
        ["tool.winsxs"] = "Очищення WinSxS (DISM)",

        ["settings.title"] = "Налаштування",
        ["settings.subtitle"] = "Оновлення, мова, ярлики та параметри CleanerPC.",
        ["settings.updates"] = "Оновлення CleanerPC",
        ["settings.autoupdate"] = "Автоматично перевіряти оновлення не частіше одного разу на 24 години",
        ["button.checkupdates"] = "Перевірити оновлення",
        ["settings.shortcuts"] = "Ярлик CleanerPC",
        ["settings.shortcuts.desc"] = "Створіть ярлик на робочому столі поточного користувача або спільний ярлик Windows.",
        ["button.shortcut.me"] = "Ярлик для мене",
        ["button.shortcut.all"] = "Для всіх користувачів",
        ["settings.language"] = "Мова",
        ["settings.language.desc"] = "Виберіть мову інтерфейсу CleanerPC. Мова за замовчуванням — англійська.",
        ["button.applylanguage"] = "Застосувати мову",
        ["settings.about"] = "CleanerPC використовує безпечний підхід: без автоматичного очищення реєстру, Prefetch і Event Logs. Оновлення встановлюються лише після перевірки SHA-256 завантаженого EXE.",

        ["support.title"] = "Підтримати CleanerPC",
        ["support.subtitle"] = "CleanerPC залишається безкоштовним. Якщо програма виявилася корисною, автора можна підтримати.",
        ["support.hero"] = "Дякуємо за підтримку CleanerPC 💚\n\nCleanerPC залишається безкоштовною програмою без реклами та платної підписки. Якщо програма допомогла звільнити місце, заощадила ваш час або спростила обслуговування Windows, ви можете підтримати подальший розвиток проєкту. Навіть невелика подяка допомагає зберігати CleanerPC незалежним і доступним для всіх.",
        ["button.support.mono"] = "Подякувати через Mono",
        ["support.note"] = "Підтримка повністю добровільна й не відкриває прихованих функцій. Ваш внесок допомагає оплачувати сайт і сервер оновлень, тестування на різних версіях Windows, майбутній цифровий підпис програми та час на розвиток CleanerPC. Дякуємо, що допомагаєте проєкту ставати кращим і залишатися безкоштовним.",

        ["system.computer"] = "Комп’ютер",
        ["system.cpu"] = "Процесор",
        ["system.ram"] = "Оперативна пам’ять",
        ["system.drive"] = "Диск",
        ["system.uptime"] = "Час роботи",
        ["system.logical"] = "Логічних процесорів",
        ["system.used"] = "Використовується",
        ["system.of"] = "з",
        ["system.available"] = "Доступно",
        ["system.used2"] = "зайнято",
        ["system.free"] = "вільно",
        ["startup.enabled"] = "Увімкнено",
        ["startup.disabled"] = "Вимкнено",
        ["startup.source.userreg"] = "Реєстр (користувач)",
        ["startup.source.sysreg"] = "Реєстр (система)",
        ["startup.source.folder"] = "Папка Startup",
        ["startup.source.task"] = "Планувальник",

        ["msg.selectone"] = "Виберіть хоча б одну категорію.",
        ["msg.cleanpc"] = "CleanerPC",
        ["status.analyzing"] = "Аналіз...",
        ["status.analysisdone"] = "Аналіз завершено",
        ["status.error"] = "Помилка",
        ["status.cleaning"] = "Очищення...",
        ["status.cleaned"] = "Очищено",
        ["log.analysis.done"] = "Готово. Знайдено приблизно {0}.",
        ["msg.advancedwarn"] = "Вибрано розширені операції. Windows Update cache доведеться завантажити знову, а системні дампи можуть знадобитися для діагностики. Продовжити?",
        ["msg.confirm.disable"] = "Вимкнути «{0}» в автозавантаженні?",
        ["msg.confirm.enable"] = "Увімкнути «{0}» в автозавантаженні?",
        ["msg.updates.notconfigured"] = "Сервіс оновлень тимчасово недоступний.",
        ["status.checkupdates"] = "Перевіряємо оновлення...",
        ["status.latestversion"] = "Встановлено актуальну версію",
        ["msg.latestversion"] = "У вас встановлена остання версія CleanerPC.",
        ["status.checkupdates.failed"] = "Не вдалося перевірити оновлення",
        ["msg.updateerror"] = "Помилка перевірки оновлень:\n{0}",
        ["msg.updateavailable"] = "Доступна CleanerPC {0}.\n\n{1}\n\nЗавантажити та встановити оновлення зараз?",
        ["msg.update.title"] = "Оновлення CleanerPC",
        ["status.downloadingupdate"] = "Завантажуємо CleanerPC {0}...",
        ["status.updateverified"] = "Оновлення перевірено. Перезапуск...",
        ["status.updateinstallerror"] = "Помилка встановлення оновлення",
        ["msg.updateinstallerror"] = "Не вдалося встановити оновлення:\n{0}",
        ["msg.support.missing"] = "Цей спосіб підтримки тимчасово недоступний.",
        ["msg.openlink.error"] = "Не вдалося відкрити посилання:\n{0}",
        ["msg.shortcut.created"] = "Ярлик створено:\n{0}",
        ["msg.shortcut.error"] = "Не вдалося створити ярлик:\n{0}",
        ["status.busy.done"] = "Готово",
        ["msg.language.saved"] = "Мову збережено. Перезапустити CleanerPC зараз, щоб застосувати нову мову?",
        ["msg.language.saved.title"] = "Мова",
        ["msg.restart.explorer"] = "Explorer перезапущено.",

        ["metric.entries"] = "{0} записів",
        ["metric.free"] = "{0} вільно",
        ["metric.ramvalue"] = "{0:0}% • {1} вільно",
        ["uptime"] = "{0} дн. {1} год. {2} хв.",
    };
}
