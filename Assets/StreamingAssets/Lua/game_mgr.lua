-- game_mgr: the Lua side of the game manager. QGameManager adds BaseLua{luaFile="game_mgr"} once config and
-- language are loaded; BaseLua runs this file, calls game_mgr.New() and then the instance's Init.
require "data_mgr"

local SCENE_LOGIN = 1                  -- EScene.Login
local EVENT_SERVER_LIST_UPDATE = 1020  -- QEventType.CORE_SERVER_LIST_UPDATE, sent when a server list arrives
local EVENT_LOGIN_UPDATE_SELECTED = 1225

game_mgr = {}
game_mgr.__index = game_mgr

function game_mgr.New()
    return setmetatable({}, game_mgr)
end

-- A server list that arrives after the login screen opened: the screen picks its server again.
local function server_list_updated(param)
    MELVERIX.QEventCenter.Instance:SendEvent(EVENT_LOGIN_UPDATE_SELECTED, nil)
end

-- First boot: nothing in C# opens the login scene, so the game manager does.
function game_mgr:Init()
    MELVERIX.QEventCenter.Instance:RegisterLuaEvent(EVENT_SERVER_LIST_UPDATE, server_list_updated, nil)
    MELVERIX.QSceneManager.Instance:ChangeScene(SCENE_LOGIN)
end
